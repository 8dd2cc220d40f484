/*
 * Writes the given contracts to one CSV file, one record per contract, with columns taken from
 * settings stored in the export definition. Export first checks and parses definition.Settings
 * from XML into a CsvFileConfiguration. It then builds a FieldExportDataBuilder from the contract
 * field factory and the configured field list, and that builder supplies both the header and each
 * row's values. The target path is resolved from definition.ExportPath and receives a timestamped
 * default file name when needed. The metadata properties and attributes identify the provider, its
 * settings pages and its settings type to the export framework.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Kent.Boogaart.KBCsv;
using Jalbeno.Contract.Export.FixedFieldLength;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Contract.Export.Csv
{
    /// <summary>
    /// Exportiert die übergebenen Verträge in eine CSV-Datei
    /// </summary>
    [ExportSettingsPage("Jalbeno.Contract.Forms.Export.ContractExportGeneralSettingsPage, TS_Contract.Forms", 0)]
    [ExportSettingsPage("Jalbeno.Contract.Forms.Export.ContractExportCsvGeneralSettingsPage, TS_Contract.Forms", 10)]
    [ExportSettingsPage("Jalbeno.Contract.Forms.Export.ContractExportCsvMappingsPage, TS_Contract.Forms", 20)]
    [ExportSettingsType("Jalbeno.Core.Export.CsvFileConfiguration, TS_Core")]
    public class CsvContractExport : IContractExport
    {
        #region Implementation of IExportProvider

        public string Id
        {
            get { return "CsvContractExport"; }
        }

        public string Name
        {
            get { return Properties.Resources.CsvContractExport_Name; }
        }

        public string Description
        {
            get { return Properties.Resources.CsvContractExport_Description; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        public string Revision
        {
            get { return "0"; }
        }

        public bool IsObsolete
        {
            get { return false; }
        }

        public Type AdditionalSettingsType
        {
            get { return typeof(CsvFileConfiguration); }
        }

        public OperationResult Export(IEnumerable<ts_DataPersContract> contracts, ContractExportDefinition definition)
        {
            // Missing settings and unreadable settings both throw instead of returning a failed
            // result.
            if (string.IsNullOrEmpty(definition.Settings))
            {
                throw new InvalidOperationException("settings are not configured");
            }

            CsvFileConfiguration settings;
            if (!ts_Serialization.TryDeserializeFromXmlString(definition.Settings, out settings))
            {
                throw new InvalidOperationException("settings have bad format");
            }

            var factory = new ContractExportFieldFactory();
            var builder = new FieldExportDataBuilder<ts_DataPersContract>(factory, settings.FieldConfigurations);
            var filename = ts_FileTools.GetResolvedFilePath(definition.ExportPath ?? string.Empty);
            // The default name carries the local time as yyyyMMdd_HHmmss, so two exports started
            // within the same second get the same name.
            filename = ts_FileTools.EnsureIsFilePath(filename, string.Format("Contracts{0}.csv", DateTime.Now.ToString("yyyyMMdd_HHmmss")));

            using (var exportCsv = new CsvWriter(filename, false, Encoding.Default))
            {
                // The configuration is applied before anything is written, so the header and every
                // row share the same CSV settings.
                exportCsv.Configure(settings.CsvConfiguration);

                if (settings.CsvConfiguration.WriteHeader)
                {
                    exportCsv.WriteHeaderRecord(builder.GetHeader());
                }

                foreach (ts_DataPersContract contract in contracts)
                {
                    // The same builder that produced the header turns each contract into the
                    // values of its row.
                    object[] data = builder.GetData(contract);
                    exportCsv.WriteDataRecord(data);
                }
            }

            // Success is returned only after the using block has disposed the writer; exceptions
            // from writing propagate to the caller.
            return OperationResult.Succeeded();
        }
        #endregion
    }
}
