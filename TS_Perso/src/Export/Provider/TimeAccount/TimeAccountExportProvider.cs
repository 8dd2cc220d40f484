/*
 * Exports the monthly time account values of the contracts in the chosen departments and period to
 * a semicolon-separated CSV file with a header row. ExportData loads the contracts and their
 * persons, adds the contracts to the shared data cache, and loads the monthly time account records
 * for those contracts over the months of the period. ExportDataToFile then drops zero values,
 * sorts the rest and writes them. Configure accepts a string but keeps nothing, so the output
 * depends only on the export configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Export.Provider.TimeAccount {
    public class TimeAccountExportProvider : IWageDataExportProvider, IConfigurable<string>
    {
        public bool SupportsProgressNotification {
            get { return true; }
        }

        public bool SupportsCancellation {
            get { return false; }
        }

        /// <summary>
        /// Implemented explicitly with empty accessors, so error handlers are dropped and no error
        /// event is raised.
        /// </summary>
        event ExportErrorEventHandler IWageDataExportProvider.ExportError
        {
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
            ts_DataDienstplanArten[] departments,
            YearMonth month)
        {
        }

        public ExportResult ExportData( ExportWageDataConfiguration configuration)
        {
            Zeitraum period = configuration.ExportedPeriod.GetPeriod( false );
            // Only contracts whose main department is among the exported departments are loaded
            // for the period.
            var filter = new Jalbeno.DataClasses.Personal.ContractFilter {
                Period = period,
                Departments = configuration.ExportedDepartments,
                OnlyMainDepartment = true
            };
            var data = new Jalbeno.DataClasses.Personal.ts_DataPersContract_C(Jalbeno.DataClasses.Global.ts_evt.aktConnection, filter);
            data.LoadPersoContract();
            // The persons are loaded because the rows read Contract.Person.Suchname and
            // PersonnelNo, and the sort uses Suchname.
            data.LoadPersonen();
            // The contracts are put into the data cache before the monthly records for them are
            // loaded.
            ts_evt.DataCache.AddRangeDataClass<ts_DataPersContract>(data);

            // The records cover the months of the exported period, for the contracts just loaded.
            var personData = new ts_DataZeitkontenMonat_C( Jalbeno.DataClasses.Global.ts_evt.aktConnection, data, new PeriodMonth( period ) );

            var exportFilePath = Path.Combine( configuration.GetExportFolder().FullName, ExportTools.GetPrettyFileName( configuration, ".csv" ) );
            ExportDataToFile( personData, exportFilePath );

            return new ExportResult {
                                        ExportedFiles = new[] { exportFilePath }
                                    };
        }

        private void ExportDataToFile(IList<ts_DataZeitkontenMonat> personData, string fileName) {
            var builder = new TimeAccountDataBuilder();
            using(var csv = new CsvWriter(fileName) {
                                                        AlwaysDelimit = false,
                                                        NewLine = Environment.NewLine,
                                                        ValueSeparator = ';'
                                                    }) {
                // The header comes from the builder, so its column order matches GetData.
                csv.WriteHeaderRecord(builder.GetHeader());
                // Records with Wert = 0 are skipped. The rest are sorted by month, then person
                // search name, then account number. Example: in one month, "Abel" comes before
                // "Berg", and a record with Wert 0 is left out.
                foreach( var data in personData.Where( n => n.Wert != 0 ).OrderBy( n => n.YearMonth ).ThenBy( n => n.Contract.Person.Suchname ).ThenBy( n => n.ZeitKtoNr )) {
                    csv.WriteDataRecord( builder.GetData( data ) );    
                }
            }
        }

        public WageExportProtocol GetProtocol() {
            return null;
        }

        public string GetFileName() {
            return null;
        }

        /// <summary>
        /// The configuration string is ignored.
        /// </summary>
        public void Configure(string configuration) {
        }

        public string Id {
            get { return this.GetVersionedName(); }
        }

        [Jalbeno.Framework.Annotations.LocalizationRequired( false )]
        public string Name {
            get { return "TimeAccountExport"; }
        }

        public string Description {
            get { return null; }
        }

        public string Version {
            get { return "1.0"; }
        }

        public string Revision {
            get { return "0"; }
        }

        public bool IsObsolete {
            get { return false; }
        }
    }
}
