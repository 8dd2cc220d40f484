using System;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Export;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Export
{
    /// <summary>
    /// Contract for payroll exports; callers should check SupportsProgressNotification and
    /// SupportsCancellation before relying on events or Cancel.
    /// </summary>
    public interface IWageDataExportProvider : IConfigurable<string>, IExportProvider
    {
        #region general stuff

        bool SupportsProgressNotification { get; }

        bool SupportsCancellation { get; }

        #endregion

        #region event stuff

        event ExportErrorEventHandler ExportError;

        event ExportProgressEventHandler ExportProgressChanged;

        #endregion

        #region action stuff

        /// <summary>
        /// May do nothing when SupportsCancellation is false.
        /// </summary>
        void Cancel();

        bool IsCancelling { get; }

        /// <summary>
        /// Exportiert die PC-Schnittstellendaten für eine Abteilung
        /// </summary>
        /// <param name="fileName">der Dateiname und Pfad für die exportierte Datei</param>
        /// <param name="departments">Die zu exportierenden Abteilungen, null für alle</param>
        /// <param name="month">Der zu exportierende Monat</param>
        [Obsolete]
        void ExportData(string fileName, ts_DataDienstplanArten[] departments = null, YearMonth month = default(YearMonth));

        /// <summary>
        /// Exportiert die PC-Schnittstellendaten
        /// </summary>
        ExportResult ExportData(ExportWageDataConfiguration configuration);

        #endregion

        #region protocol stuff

        /// <summary>
        /// May return null when a provider keeps no protocol.
        /// </summary>
        WageExportProtocol GetProtocol();

        string GetFileName();

        #endregion
    }
}
