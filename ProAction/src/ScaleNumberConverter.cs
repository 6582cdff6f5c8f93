/*
 * Supplies a property grid with an exclusive drop-down whose only entry is SCALE1, so that is the
 * only scale name that can be chosen.
 */
using System;
using System.ComponentModel;

namespace ProAction
{
    public class ScaleNumberConverter : StringConverter
    {
        private ScaleNumberConverter()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return (true);
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // This is the only selectable value, and it matches the default Source set by
            // WeightCompareConditionEntity.
            return (new StandardValuesCollection(new String[] { "SCALE1" }));
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so no typed value outside the list is allowed.
            return (true);
        }
    }
}
