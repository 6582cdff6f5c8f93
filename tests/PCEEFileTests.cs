using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ProAction;
using Xunit;

public class PCEEFileTests
{
    [Fact]
    public void SavedProgramReadsBack()
    {
        string path = Path.GetTempFileName();
        StepEntity step = new StepEntity("Fill", true, false);
        step.ConditionList.Add(new WeightCompareConditionEntity());
        step.TrueActionList.Add(new DBSearchActionEntity(0, 2, 3, "NEXT", "find"));
        new PCEEFile().SaveFile(path, new List<StepEntity> { step });

        List<StepEntity> read = new PCEEFile().ReadFile(path);

        Assert.Equal("Fill", read[0].Comment);
        Assert.True(read[0].Enabled);
        Assert.Equal("DB_SEARCH,SLOT0,2,3,NEXT", read[0].TrueActionList[0].GetSerialCommand());
        File.Delete(path);
    }
}
