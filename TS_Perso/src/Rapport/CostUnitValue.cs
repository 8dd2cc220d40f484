/*
 * Holds a numeric value for a period and, optionally, the cost unit or activity it belongs to, so
 * report values can be grouped by cost unit. One constructor takes only a value and a period, one
 * adds an explicit cost unit, and one takes the period from an activity.
 */
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Perso.Rapport
{
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Framework.Tools;

    public class CostUnitValue
    {
        public CostUnitValue(double value, Zeitraum period)
        {
            this.Value = value;
            this.Period = period;
        }

        public CostUnitValue([NotNull] ts_DataCostUnit costunit, double value, Zeitraum period)
        {
            this.CostUnit = costunit;
            this.Value = value;
            this.Period = period;
        }

        public CostUnitValue([NotNull] ts_DataAuff activity, double value)
        {
            this.Activity = activity;
            this.Value = value;
            // The period is copied from the activity once; later changes to Activity leave Period
            // unchanged, since its setter is private.
            this.Period = activity.Period;
        }

        [CanBeNull]
        public ts_DataCostUnit CostUnit { get; set; }

        /// <summary>
        /// An explicit CostUnit takes precedence; the activity's cost unit is used only when
        /// CostUnit is null and an activity is set, otherwise the result is null.
        /// </summary>
        public ts_DataCostUnit GetCostUnit()
        {
            return this.CostUnit == null && this.Activity != null
                ? this.Activity.CostUnit
                : this.CostUnit;
        }

        public Zeitraum Period { get; private set; }

        [CanBeNull]
        public ts_DataAuff Activity { get; set; }

        public double Value { get; set; }

        [CanBeNull]
        public string Note { get; set; }
    }
}
