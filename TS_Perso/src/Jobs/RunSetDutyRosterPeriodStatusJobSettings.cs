/*
 * XML-serialized settings for a job that sets the duty-roster period status. The job starts
 * disabled, with PassedNumberOfDays set to 14.
 */
namespace Jalbeno.Perso.Jobs {
    using Jalbeno.DataClasses.AttributeClasses;
    using System.Xml.Serialization;

    [SettingsInfo("RunSetDutyRosterPeriodStatusJobSettings", "Settings")]
    [XmlRoot]
    public class RunSetDutyRosterPeriodStatusJobSettings {
        public RunSetDutyRosterPeriodStatusJobSettings() {
            PassedNumberOfDays = 14;
        }

        public bool Enabled { get; set; }
        public int PassedNumberOfDays { get; set; }
        public string RequiredCurrentStatusIds { get; set; }
        public int NewStatusId { get; set; }
    }
}
