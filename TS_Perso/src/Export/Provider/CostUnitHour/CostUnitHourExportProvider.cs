/*
 * Writes the nonzero cost unit working minutes of a period and its departments to one
 * semicolon-separated CSV file. ExportData(configuration) loads the contracts with their persons,
 * then the work-plan duty roster days, then the cost unit working time rows, and attaches each row
 * to its day before ExportDataToFile sorts and writes them. Other interface members return fixed
 * values or do nothing, including the fileName-based ExportData overload.
 */
using System;
using System.IO;
using System.Linq;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.Export;


namespace Jalbeno.Perso.Export.Provider.CostUnitHour
{
    public class CostUnitHourExportProvider : IWageDataExportProvider
    {
        #region IExportProvider Members

        [NotNull]
        public string Id { get { return this.GetVersionedName(); } }

        [LocalizationRequired(false)]
        public string Name { get { return "CostUnitHourExport"; } }

        [CanBeNull]
        public string Description { get { return null; } }

        [NotNull]
        public string Version { get { return "1.0"; } }

        [NotNull]
        public string Revision { get { return "0"; } }

        public bool IsObsolete { get { return false; } }

        #endregion

        #region IWageDataExportProvider Members

        public bool SupportsProgressNotification { get { return true; } }
        public bool SupportsCancellation { get { return false; } }

        /// <summary>
        /// Explicit implementation with empty accessors: subscribing has no effect and no error is
        /// raised through this event.
        /// </summary>
        event ExportErrorEventHandler IWageDataExportProvider.ExportError
        {
            add {}
            remove {}
        }

        private ExportProgressEventHandler m_OnExportProgressChanged;
        public event ExportProgressEventHandler ExportProgressChanged
        {
            add { m_OnExportProgressChanged += value; }
            remove { m_OnExportProgressChanged -= value; }
        }

        /// <summary>
        /// Copies the field to a local first, so a handler removed on another thread between the
        /// null check and the call cannot cause a null reference.
        /// </summary>
        public void OnExportProgressChanged(string text, int percent)
        {
            ExportProgressEventHandler handler = m_OnExportProgressChanged;
            if(handler != null)
            {
                handler.Invoke(text, percent);
            }
        }

        public void Cancel() { }

        public bool IsCancelling {get { return false; } }

        public void ExportData(string fileName, ts_DataDienstplanArten[] departments = null, YearMonth month = default(YearMonth)) {}

        public ExportResult ExportData(ExportWageDataConfiguration configuration)
        {
            var period = configuration.ExportedPeriod.GetPeriod(false);

            //lade die benötigten Vertragsdaten, samt der benötigten Kinddaten
            var filter = new ContractFilter
                             {
                                 Period = period, 
                                 Departments = configuration.ExportedDepartments, 
                                 OnlyMainDepartment = true
                             };
            // Only main-department contracts are loaded; persons are needed because the CSV is
            // sorted by each contract's person search name.
            var contracts = new ts_DataPersContract_C (ts_evt.aktConnection, filter);
            contracts.LoadPersoContract();
            contracts.LoadPersonen();
            ts_evt.DataCache.AddRangeDataClass(contracts);

            // The work-plan entry type goes into both the day query and the working time query,
            // keeping the two sets aligned.
            ts_DataDienstplanEintragArt art = ts_DataDienstplanEintragArt_C.GetArbeitsplan();

            //lade die Dienstplantage
            var dienstplanFilter = new DienstplanFilter(period)
                                       {
                                           Contracts = contracts, 
                                           DienstplanEintragArt = art, 
                                       };
            // Keyed by DienstplanID for the lookup below; ToDictionary throws if two days share an
            // id.
            var days = new ts_DataDienstplanEintrag_C (ts_evt.aktConnection, dienstplanFilter).ToDictionary(n=>n.DienstplanID);

            //lade die benötigten Daten
            ts_DataCostUnitWorkingTime_C data = new ts_DataCostUnitWorkingTime_C(ts_evt.aktConnection, period, contracts, art, null);
            foreach (ts_DataCostUnitWorkingTime dataRow in data)
            {
                // The attached day is needed for sorting by date and person; the indexer throws
                // KeyNotFoundException when a ShiftDayId is not among the loaded days.
                dataRow.ShiftDay = days[dataRow.ShiftDayId];
            }

            var result = new ExportResult();
            {
                // The file goes into the configured export folder, named from the configuration
                // with a .csv extension.
                var file = Path.Combine(configuration.GetExportFolder().FullName, ExportTools.GetPrettyFileName(configuration, ".csv"));
                ExportDataToFile(data, file);
                result.ExportedFiles = new[] {file};
            }
            return result;
        }

        private void ExportDataToFile(System.Collections.Generic.IList<ts_DataCostUnitWorkingTime> data, string fileName)
        {
            var builder = new CostUnitHourDataBuilder();
            // AlwaysDelimit is off, so values are quoted only when needed; disposing the writer
            // closes the file.
            using (var writer = new CsvWriter(fileName) { AlwaysDelimit = false, NewLine = Environment.NewLine, ValueSeparator = ';' })
            {
                writer.WriteHeaderRecord(builder.GetHeader());
                // Drops zero-minute rows but keeps negative ones, then orders by day date and
                // person search name; rows of 0, 45 and -15 minutes leave two records.
                foreach (var item in data.Where(n=>n.Minutes != 0).OrderBy(n=>n.ShiftDay.Datum).ThenBy(n=>n.ShiftDay.Vertrag.Person.Suchname))
                {
                    writer.WriteDataRecord(builder.GetData(item));
                }
            }
        }

        /// <summary>
        /// Returns null, so callers get no protocol or file name from this provider.
        /// </summary>
        public WageExportProtocol GetProtocol() { return null; }

        public string GetFileName() { return null;}

        #endregion

        #region IConfigurable<string> Members

        public void Configure(string configuration) {}

        #endregion

    }
}
