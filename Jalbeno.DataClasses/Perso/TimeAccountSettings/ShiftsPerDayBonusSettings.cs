using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the bonus for days with several shifts (or casts of the activity types).</summary>
    public class ShiftsPerDayBonusSettings
    {
        public ShiftsPerDayBonusSettings()
        {
            Multiplier = 1;
            ShiftsPerDay = 2;
        }

        public int ShiftsPerDay { get; set; }

        public double Multiplier { get; set; }

        /// <summary>From this number of such days on (0: never), MultiplierExtraBonus is paid instead.</summary>
        public double ExtraBonusFrom { get; set; }

        public double MultiplierExtraBonus { get; set; }

        /// <summary>The activity types whose casts count; none means the shifts of the entry count.</summary>
        public List<int> ActivityTypeIds { get; set; }

        [XmlIgnore]
        public IList<ts_DataAuffTyp> ActivityTypes
        {
            get { return AccountIdList.ActivityTypes(ActivityTypeIds); }
        }
    }
}
