// Stand-in for the ProAction MITEZA Editor and DB Editor, the outside programs that write the
// .PCEE step programs and .DBE database schemas that the simulator opens. It is not those
// editors: it turns a plain text description into the file, through the library's own classes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using ProAction;

static class Program
{
    const string Usage =
        "usage: ProActionEditor <description.txt> <program.PCEE | schema.DBE>\n" +
        "\n" +
        "A step program, one line each (properties are set by name, '|' between them):\n" +
        "  STEP <name> [ENABLED] [PAUSABLE]\n" +
        "  CONDITION <type> | <property>=<value> | ...   (type: AlwaysTrue, WeightCompare, ...)\n" +
        "  TRUE|FALSE|PAUSE <type> | <property>=<value> | ...   (type: TareScale, Print, ...)\n" +
        "A database schema:\n" +
        "  TABLE <index> | <name> | <rows> | <size> | <location>\n" +
        "  FIELD <name> | <data type> | <length>\n" +
        "Lines starting with # are comments.";

    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.WriteLine(Usage);
            return args.Length == 0 ? 0 : 1;
        }

        try
        {
            string[] lines = File.ReadAllLines(args[0]);
            if (Path.GetExtension(args[1]).ToUpperInvariant() == ".DBE")
                new DatabaseFile().SaveFile(args[1], ReadSchemas(lines));
            else
                new PCEEFile().SaveFile(args[1], ReadSteps(lines));
            Console.WriteLine("Wrote " + args[1]);
            return 0;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("Error: " + ex.Message);
            return 1;
        }
    }

    static List<StepEntity> ReadSteps(string[] lines)
    {
        List<StepEntity> steps = new List<StepEntity>();
        foreach (string[] parts in Lines(lines))
        {
            string[] head = parts[0].Split(new[] { ' ' }, 2);
            string keyword = head[0].ToUpperInvariant();
            if (keyword == "STEP")
            {
                string[] words = (head.Length > 1 ? head[1] : "").Split(' ');
                List<string> flags = new List<string>(words);
                flags.RemoveAll(w => w.ToUpperInvariant() != "ENABLED" && w.ToUpperInvariant() != "PAUSABLE");
                string name = string.Join(" ", Array.FindAll(words, w => !flags.Contains(w)));
                steps.Add(new StepEntity(name, flags.Exists(f => f.ToUpperInvariant() == "ENABLED"),
                    flags.Exists(f => f.ToUpperInvariant() == "PAUSABLE")));
                continue;
            }
            if (steps.Count == 0) throw new ApplicationException("A STEP line must come first.");
            StepEntity step = steps[steps.Count - 1];
            string kind = keyword == "CONDITION" ? "ConditionEntity" : "ActionEntity";
            EntityBase entity = (EntityBase)Create(head[1].Trim(), kind);
            SetProperties(entity, parts);
            switch (keyword)
            {
                case "CONDITION": step.ConditionList.Add(entity); break;
                case "TRUE": step.TrueActionList.Add(entity); break;
                case "FALSE": step.FalseActionList.Add(entity); break;
                case "PAUSE": step.PauseActionList.Add(entity); break;
                default: throw new ApplicationException("Unknown line: " + parts[0]);
            }
        }
        return steps;
    }

    static List<DatabaseSchema> ReadSchemas(string[] lines)
    {
        List<DatabaseSchema> schemas = new List<DatabaseSchema>();
        foreach (string[] parts in Lines(lines))
        {
            string[] head = parts[0].Split(new[] { ' ' }, 2);
            switch (head[0].ToUpperInvariant())
            {
                case "TABLE":
                    schemas.Add(new DatabaseSchema(int.Parse(head[1]), parts[1], int.Parse(parts[2]), int.Parse(parts[3]),
                        parts[4], new List<DatabaseField>()));
                    break;
                case "FIELD":
                    List<DatabaseField> fields = schemas[schemas.Count - 1].FieldList;
                    fields.Add(new DatabaseField(fields.Count + 1, head[1], parts[1], int.Parse(parts[2])));
                    break;
                default:
                    throw new ApplicationException("Unknown line: " + parts[0]);
            }
        }
        return schemas;
    }

    // The lines that are not blank or comments, split at '|' and trimmed.
    static IEnumerable<string[]> Lines(string[] lines)
    {
        foreach (string line in lines)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            string[] parts = line.Split('|');
            for (int i = 0; i < parts.Length; i++) parts[i] = parts[i].Trim();
            yield return parts;
        }
    }

    // "WeightCompare" with kind "ConditionEntity" names ProAction.WeightCompareConditionEntity.
    static object Create(string name, string kind)
    {
        Type type = typeof(EntityBase).Assembly.GetType("ProAction." + name, false) ??
            typeof(EntityBase).Assembly.GetType("ProAction." + name + kind, false);
        if (type == null) throw new ApplicationException("Unknown type: " + name);
        return Activator.CreateInstance(type);
    }

    static void SetProperties(object entity, string[] parts)
    {
        for (int i = 1; i < parts.Length; i++)
        {
            int equals = parts[i].IndexOf('=');
            if (equals < 0) throw new ApplicationException("Expected <property>=<value>: " + parts[i]);
            PropertyDescriptor property = TypeDescriptor.GetProperties(entity)[parts[i].Substring(0, equals).Trim()];
            if (property == null) throw new ApplicationException("Unknown property: " + parts[i]);
            string text = parts[i].Substring(equals + 1).Trim();
            property.SetValue(entity, property.PropertyType == typeof(string) ? text :
                Convert.ChangeType(text, property.PropertyType, CultureInfo.InvariantCulture));
        }
    }
}
