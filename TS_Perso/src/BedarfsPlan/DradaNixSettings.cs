/*
 * Holds a department and six display flags for shifts and task kinds, serialized to XML with the
 * department reduced to its key and resolved again from the basic-data cache on load.
 */
using System.Xml.Serialization;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.BedarfsPlan
{
    public class DradaNixSettings
    {
        /// <summary>
        /// Skipped by the serializer; only its key is written, through DepartmentXml below.
        /// </summary>
        [XmlIgnore]
        public ts_DataDienstplanArten Department { get; set; }

        /// <summary>
        /// Stored in XML as the department's key, with -1 standing for no department; on load the
        /// key is resolved through the basic-data cache.
        /// </summary>
        [XmlAttribute(AttributeName = "Department")]
        public int DepartmentXml
        {
            get
            {
                if (Department == null)
                    return -1;
                return Department.DienstplanArtenID;
            }
            set
            {
                // The -1 sentinel maps back to null, so a missing department survives a save and
                // load unchanged.
                if (value == -1)
                    Department = null;
                else
                    Department = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(
                        ts_BasicData.DienstplanArten, value);
            }
        }

        public bool ShowShift1 { get; set; }
        public bool ShowShift2 { get; set; }
        public bool ShowShift3 { get; set; }

        /// <summary>
        /// Task-kind flags, separate from the shift flags above; all six are plain booleans that
        /// default to false.
        /// </summary>
        public bool ShowActivitiyBoundTasks { get; set; }
        public bool ShowDailyTasks { get; set; }
        public bool ShowUnboundTasks { get; set; }
    }
}
