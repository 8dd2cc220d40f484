/*
 * Writes absence data for a wage export to a semicolon-separated CSV file. Configure must run
 * first, since it deserializes the XML settings into m_settings, and ExportData reads the account
 * IDs and the counting flag from there. ExportData loads the contracts of the exported departments
 * for the period, resolves the chosen time accounts and lets an UrlaubsReportData report gather
 * entries per person. It then hands those entries to ExportDataToFile, which uses AbsentExportData
 * and AbsentDataBuilder to turn each entry's first and second absence type into rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Export;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Export.Provider.TimeAccount;

namespace Jalbeno.Perso.Export.Provider.AbsentData_1_1 {
    /// <summary>
    /// The settings type and both settings pages are named by assembly-qualified strings. Renaming
    /// or moving those types therefore needs the strings here changed too. The pages carry the
    /// values 0 and 10.
    /// </summary>
    [ExportSettingsType(
        "Jalbeno.Perso.Export.Provider.AbsentData_1_1.AbsentDataExportSettings, TS_Perso"
    )]
    [ExportSettingsPage(
        "Jalbeno.Perso.Forms.Export.Provider.AbsentData_1_1.AccountSelectionPage, TS_Perso.Forms",
        10
    )]
    [ExportSettingsPage(
        "Jalbeno.Perso.Forms.Export.GeneralSettingsPage, TS_Perso.Forms",
        0
    )]
    public class AbsentDataExportProvider : IWageDataExportProvider, IConfigurable<string> {
        /// <summary>
        /// Assigned only in Configure and null until then. ExportData and GetAccounts dereference
        /// it without a check, so Configure has to run before any export.
        /// </summary>
        private AbsentDataExportSettings m_settings;

        public bool SupportsProgressNotification {
            get { return true;  }
        }

        public bool SupportsCancellation {
            get { return false; }
        }

        /// <summary>
        /// Implemented explicitly with empty accessors, so handlers are not stored and no error
        /// event is ever raised.
        /// </summary>
        event ExportErrorEventHandler IWageDataExportProvider.ExportError {
            add { }
            remove { }
        }

        public event ExportProgressEventHandler ExportProgressChanged;

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null dereference.
        /// </summary>
        public void OnExportProgressChanged(string text, int percent) {
            ExportProgressEventHandler handler = ExportProgressChanged;
            if (handler != null) {
                handler(text, percent);
            }
        }

        public void Cancel() {
        }

        public bool IsCancelling {
            get { return false; }
        }

        public void ExportData(
            string fileName,
            Jalbeno.DataClasses.Perso.ts_DataDienstplanArten[] departments,
            YearMonth month)
        {
        }

        public Jalbeno.Export.ExportResult ExportData( ExportWageDataConfiguration configuration ) {
            Zeitraum period = configuration.ExportedPeriod.GetPeriod( false );
            var departments = configuration.ExportedDepartments;
            var personData = LoadContracts(departments, period);
            // An empty collection comes back when no account IDs are configured, so the report
            // then runs with no time accounts.
            var accounts = GetAccounts(m_settings);

            // The report is resolved from the container and configured before FetchData. The
            // accounts have to be in Zeitkonten before the fetch for them to count.
            var report = Dependency.Resolve<Jalbeno.Perso.Report.UrlaubsReportData>();
            report.AddEmptyEntries = false;
            report.AddUrlaubDetails = false;
            report.Zeitkonten.AddRange(accounts);
            // The contracts go in as an array in SortKey order, and the settings flag picks the
            // counting algorithm.
            var fetchData = report.FetchData(personData.ToArray(), period, m_settings.UseBrokenCountAlgorithm);

            // The file goes into the configured export folder, and its name comes from ExportTools
            // with a .csv extension.
            var exportFilePath = Path.Combine( configuration.GetExportFolder().FullName, ExportTools.GetPrettyFileName( configuration, ".csv" ) );
            ExportDataToFile( fetchData, exportFilePath );

            // The result lists the single CSV file that was written.
            return new ExportResult {
                                        ExportedFiles = new[] { exportFilePath }
                                    };
        }

        private void ExportDataToFile(IList<Jalbeno.Perso.Report.UrlaubsReportData.Person> personData, string fileName) {
            var builder = new AbsentDataBuilder();
            // Values are quoted only when needed and separated by ';'. No header record is
            // written, so the file holds only data rows.
            using(var csv = new CsvWriter(fileName) {
                                                        AlwaysDelimit = false,
                                                        NewLine = Environment.NewLine,
                                                        ValueSeparator = ';'
                                                    }) {
                foreach(var person in personData) {
                    // Persons without entries produce no rows.
                    if (person.HasEintraege)
                    {
                        // Each entry can give up to two rows, one per absence type. Example:
                        // Aztyp1 is set with Anzahl1 = 2 and Aztyp2 is null, so FromAzt1 yields a
                        // row and FromAzt2 yields null, giving one row.
                        foreach(var entry in person.Eintraege) {
                            var azt1 = AbsentExportData.FromAzt1(person.Vetrag.Person, entry);
                            if (azt1 != null) csv.WriteDataRecord(builder.GetData(azt1));

                            var azt2 = AbsentExportData.FromAzt2(person.Vetrag.Person, entry);
                            if (azt2 != null) csv.WriteDataRecord(builder.GetData(azt2));
                        }
                    }
                }
            }
        }

        private ICollection<Jalbeno.DataClasses.Perso.ts_DataZeitkonten> GetAccounts(AbsentDataExportSettings settings) {
            // A null or empty ID list returns an empty array without touching the cache.
            if (settings.AccountIds == null || settings.AccountIds.Length == 0)
                return new Jalbeno.DataClasses.Perso.ts_DataZeitkonten[0];

            // The accounts are fetched from the basic cache by primary key.
            var result = Jalbeno.DataClasses.Global.ts_evt.BasicCache
                .GetDataForPks<Jalbeno.DataClasses.Perso.ts_DataZeitkonten>(
                    Jalbeno.DataClasses.Global.ts_BasicData.Zeitkonten, settings.AccountIds);
            return result;
        }

        private IList<Jalbeno.DataClasses.Personal.ts_DataPersContract> LoadContracts(
            Jalbeno.DataClasses.Perso.ts_DataDienstplanArten[] exportedDepartments,
            Zeitraum period ) {
            // OnlyMainDepartment limits the load to contracts whose main department is among the
            // exported ones.
            var filter = new Jalbeno.DataClasses.Personal.ContractFilter {
                Period = period,
                Departments = exportedDepartments,
                OnlyMainDepartment = true
            };
            var data = new Jalbeno.DataClasses.Personal.ts_DataPersContract_C(Jalbeno.DataClasses.Global.ts_evt.aktConnection, filter);
            data.LoadPersoContract();
            // Sorting by the contract's SortKey sets the order of persons in the file.
            return data.OrderBy(n => n.ContractPerso.SortKey).ToList();
        }

        public WageExportProtocol GetProtocol() {
            return null;
        }

        public string GetFileName() {
            return null;
        }

        /// <summary>
        /// Replaces m_settings with the settings parsed from the XML string.
        /// </summary>
        public void Configure(string configuration) {
            m_settings = ts_Serialization.DeserializeFromXmlString<AbsentDataExportSettings>(configuration);
        }

        public string Id {
            get { return this.GetVersionedName(); }
        }

        [Jalbeno.Framework.Annotations.LocalizationRequired( false )]
        public string Name {
            get { return "AbsentDataExport"; }
        }

        public string Description {
            get { return null; }
        }

        public string Version {
            get { return "1.1"; }
        }

        public string Revision {
            get { return "0"; }
        }

        public bool IsObsolete {
            get { return false; }
        }
    }
}
