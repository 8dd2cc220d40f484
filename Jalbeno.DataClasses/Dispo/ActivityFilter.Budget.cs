using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ActivityFilter
    {
        /// <summary>Only activities of these productions; null for all.</summary>
        [XmlIgnore]
        public IEnumerable<ts_DataStueck> Productions { get; set; }
    }
}
