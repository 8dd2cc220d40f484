using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>A rest shorter than RestPeriodMinutes earns the bonus; for casts only between the activity types given (none: any).</summary>
    public class RestPeriod
    {
        public int RestPeriodMinutes { get; set; }

        /// <summary>Only on days with several performances (true), only on others (false), or always (null).</summary>
        public bool? IsMultiPerformanceDay { get; set; }

        public List<int> ActivityTypeIds1 { get; set; }

        public List<int> ActivityTypeIds2 { get; set; }

        [XmlIgnore]
        public IList<ts_DataAuffTyp> ActivityTypes1
        {
            get { return AccountIdList.ActivityTypes(ActivityTypeIds1); }
        }

        [XmlIgnore]
        public IList<ts_DataAuffTyp> ActivityTypes2
        {
            get { return AccountIdList.ActivityTypes(ActivityTypeIds2); }
        }
    }
}
