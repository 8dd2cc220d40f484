using System;
using System.ComponentModel;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.FlexExport;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export
{
    /// <summary>
    /// Basisklasse für ActivityExports
    /// </summary>
    public abstract class ActivityExportBase : IActivityExport, IExportProvider
    {
        /// <summary>
        /// Liefert ein Array mit allen Ausgabeformaten, die das Export unterstützt
        /// </summary>
        public abstract ITS_ExportTyp[] SupportedExportFormats { get; }

        /// <summary>
        /// Liefert den Namen des Exports
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Liefert die Version des Exports
        /// </summary>
        public abstract string Version { get; }

        /// <summary>
        /// Liefert die Revisionsnummer des Exports
        /// </summary>
        public abstract string Revision { get; }

        /// <summary>
        /// Führt den Export aus
        /// </summary>
        /// <param name="settings">Exporteinstellungen</param>
        /// <returns>Exportergebnis</returns>
        public abstract ExportResult DoExport(ts_DataPlanExport settings);

        /// <summary>
        /// Versendet die Änderung des Fortschrittes für die Anzeige
        /// </summary>
        /// <param name="totalSoFar">Anzahl verarbeiteter Datensätze</param>
        /// <param name="total">Anzahl zu verarbeitender Datensätze</param>
        /// <param name="text">Text der während der Verarbeitung aktuell angezeigt wird</param>
        protected void ReportProgress(int totalSoFar, int total, string text = null)
        {
            // When ReportsProgress is false no percentage is computed and ProgressChanged is never
            // raised, even if handlers are attached.
            if (ReportsProgress)
            {
                int progressPercentage = 0;

                // A total of zero or less would divide by zero, so the percentage stays 0 in that
                // case.
                if (total > 0)
                {
                    // Floor on a double rounds down, so 2 of 3 records gives 66, and 100 only when
                    // totalSoFar reaches total. Values are not clamped, so totalSoFar above total
                    // yields more than 100.
                    progressPercentage = (int)Math.Floor(100.0 * totalSoFar / total);
                }

                // The text travels as UserState of the event arguments.
                var e = new ProgressChangedEventArgs(progressPercentage, text);
                OnProgressChanged(e);
            }
        }



        /// <summary>
        /// Löst das ProgressChanged Event aus
        /// </summary>
        /// <param name="e">Argumente</param>
        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            // Without subscribers the event field is null, and invoking it would throw.
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }
        }

        /// <summary>
        /// Tritt ein wenn sich der Fortschritt bei der Verarbeitung des Exports ändert
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Liefert einen eindeutigen Identifier für den Export
        /// </summary>
        public string Id
        {
            get
            {
                // The id is the full name, so two exports with the same name and version get the
                // same id.
                return FullName;
            }
        }

        /// <summary>
        /// Liefert eine Beschreibung des Exports
        /// </summary>
        public virtual string Description
        {
            get
            {
                // Exports that do not override this report an empty description.
                return string.Empty;
            }
        }

        /// <summary>
        /// Liefert einen Wert welcher angibt ob der Export das ProgressChange Event auslöst
        /// </summary>
        public bool ReportsProgress{get;set;}

        /// <summary>
        /// Liefert den vollständigen Namen des Export
        /// </summary>
        public string FullName
        {
            get
            {
                // Example: Name "Csv" and Version "1.6" give "Csv v1.6".
                return this.Name + " v" + this.Version;
            }
        }

        /// <summary>
        /// Liefert einen Wert der angibt ob der Export veraltet ist
        /// </summary>
        public virtual bool IsObsolete
        {
            get
            {
                // Exports count as current unless a subclass overrides this.
                return false;
            }
        }
    }
}
