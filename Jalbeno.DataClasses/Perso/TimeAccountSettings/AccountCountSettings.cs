using System.Linq;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>An account whose days count, every day of an absence or only working days.</summary>
    public class AccountCountSettings
    {
        public int AccountId { get; set; }

        public bool EveryDayCount { get; set; }

        [XmlIgnore]
        public ts_DataZeitkonten Account
        {
            get { return AccountIdList.Accounts(new System.Collections.Generic.List<int> { AccountId }).FirstOrDefault(); }
        }
    }
}
