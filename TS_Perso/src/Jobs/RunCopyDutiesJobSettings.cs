/*
 * Holds the XML-serialized settings of RunCopyDutiesJob, tagged with SettingsInfo. DepartmentIds
 * is kept as a single string, and MaxDaysCount starts at 30 unless the stored XML sets another
 * value.
 */
using System.Xml.Serialization;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Perso.Jobs {
    [SettingsInfo( "RunCopyDutiesJob", "Settings" )]
    [XmlRoot( )]
    public class RunCopyDutiesJobSettings {
        public RunCopyDutiesJobSettings() {
            MaxDaysCount = 30;
        }

        public bool Enabled {
            get; set;
        }

        public int SourceId {
            get; set;
        }

        public int TargetId {
            get; set;
        }

        public string DepartmentIds {
            get; set;
        }

        public int MaxDaysCount {
            get; set;
        }
    }
}
