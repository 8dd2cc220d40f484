using Jalbeno.Framework.Tools;

namespace Jalbeno.Export
{
    /// <summary>
    /// Einstellungen die für einen Aktivitätsexport verwendet werden können
    /// </summary>
    public class ActivityExportSettings
    {

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ActivityExportSettings"/> Klasse
        /// </summary>
        /// <param name="period">Zeitraum im dem die Daten vorliegen müssen</param>
        /// <param name="filename">Dateiname für die Ausgabe</param>
        public ActivityExportSettings(Zeitraum period, string filename)
        {
            // Both values are stored as given, without checks for null.
            ExportPeriod = period;
            OutputFileName = filename;
        }
        /// <summary>
        /// Liefert den Zeitraum der Exportiert werden soll
        /// </summary>
        public Zeitraum ExportPeriod
        {
            // The private setters leave period and file name fixed once the constructor has run.
            get;
            private set;
        }

        /// <summary>
        /// Liefert den Namen der Ausgabedatei
        /// </summary>
        public string OutputFileName
        {
            get;
            private set;
        }
    }
}
