using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// Settings of an absence account counted per day: every day counts or only working days, days
    /// by the working percentage, a monthly credit, and other accounts debited with a factor.
    /// </summary>
    public class EveryDayCountingTimeAccountSettings : IEveryDayCountingTimeAccountSettings
    {
        public EveryDayCountingTimeAccountSettings()
        {
            DebitOtherAccountIds = new List<int>();
            DebitFactorforOtherAccounts = 1;
        }

        public bool CountEveryDay { get; set; }

        public bool AddDaysByWorkPercent { get; set; }

        /// <summary>Credited on the first day of each month.</summary>
        public double CreditValue { get; set; }

        public List<int> DebitOtherAccountIds { get; set; }

        public double DebitFactorforOtherAccounts { get; set; }

        /// <summary>The accounts whose absences are also debited to this account.</summary>
        [XmlIgnore]
        public HashSet<ts_DataZeitkonten> DebitOtherAccountHashSet
        {
            get { return new HashSet<ts_DataZeitkonten>(AccountIdList.Accounts(DebitOtherAccountIds ?? new List<int>())); }
        }
    }
}
