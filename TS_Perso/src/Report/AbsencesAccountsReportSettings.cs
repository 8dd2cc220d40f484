using System.Xml.Serialization;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Perso.Report
{
    /// <summary>
    /// Einstellungen für die Berichtsvorlage aus der Abwesenheitsinformation
    /// für das Persolsystem.
    /// </summary>
    [XmlRoot, SettingsInfo("AbsencesAccountsReport", "Settings")]
    public class AbsencesAccountsReportSettings
    {
        /// <summary>
        /// Eine Zeichenfolge mit den IDs der Konten (<see cref="Jalbeno.DataClasses.Perso.ts_DataZeitkonten"/>),
        /// die in der Berichtsvorlage benutzt werden sollen. Die IDs werden mit einem Komma getrennt.
        /// </summary>
        [XmlElement]
        public string SelectedAccountIds { get; set; }
    }
}
