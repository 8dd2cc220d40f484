using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of time account formulas that the time sheets name with the prefix TimeAccountSettings.</summary>
    public static partial class TimeAccountSettings
    {
        /// <summary>Settings of the account of free days per month from casts: the free days a month must have and the rules that count them.</summary>
        public class CastFreeDaysSettings
        {
            public CastFreeDaysSettings()
            {
                FreeDaysInMonthRules = new List<CastFreeDaySettingRule>();
            }

            public double FreeDays { get; set; }

            public List<CastFreeDaySettingRule> FreeDaysInMonthRules { get; set; }
        }
    }
}
