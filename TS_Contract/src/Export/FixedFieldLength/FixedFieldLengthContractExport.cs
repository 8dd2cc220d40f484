/*
 * Contract export that writes one text file with one record per contract. It reads its XML
 * settings into a fixed-length file configuration and builds a field data builder from the
 * contract field factory. For each contract, it writes every piece the builder returns, then the
 * configured terminator. The attributes name the settings pages and the settings type by type-name
 * strings, and AdditionalSettingsType returns the same configuration type.
 */
using System;
using System.IO;
using System.Text;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using System.Collections.Generic;

namespace Jalbeno.Contract.Export.FixedFieldLength
{
    [ExportSettingsPage("Jalbeno.Contract.Forms.Export.ContractExportGeneralSettingsPage, TS_Contract.Forms", 0)]
    [ExportSettingsPage("Jalbeno.Contract.Forms.Export.ContractExportFixedFieldLengthGeneralSettingsPage, TS_Contract.Forms", 10)]
    [ExportSettingsPage("Jalbeno.Contract.Forms.Export.ContractExportFixedFieldLengthMappingsPage, TS_Contract.Forms", 20)]
    [ExportSettingsType("Jalbeno.Core.Export.FixedFieldLengthFileConfiguration, TS_Core")]
    public class FixedFieldLengthContractExport : IContractExport
    {
        public string Id
        {
            get { return "FixedFieldLengthContractExport"; }
        }

        public string Name
        {
            get { return Resources.FixedFieldLengthContractExport_Name; }
        }

        public string Description
        {
            get { return Resources.FixedFieldLengthContractExport_Description; }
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
            get { return typeof(FixedFieldLengthFileConfiguration); }
        }

        public OperationResult Export(IEnumerable<ts_DataPersContract> contracts, ContractExportDefinition definition)
        {
            // Missing settings abort the export before any path is resolved or any file is opened,
            // so no empty file is left behind.
            if (string.IsNullOrEmpty(definition.Settings))
            {
                throw new InvalidOperationException("settings are not configured");
            }

            FixedFieldLengthFileConfiguration configuration;
            // Settings that are not valid XML for the configuration type also throw, rather than
            // exporting with defaults.
            if (!ts_Serialization.TryDeserializeFromXmlString(definition.Settings, out configuration))
            {
                throw new InvalidOperationException("settings have bad format");
            }

            var exportFieldFactory = new ContractExportFieldFactory();
            var dataBuilder = new FieldExportDataBuilder<ts_DataPersContract>(exportFieldFactory, configuration.FieldConfigurations);

            // A null ExportPath is turned into an empty string before it is resolved.
            string exportPath = ts_FileTools.GetResolvedFilePath(definition.ExportPath ?? string.Empty);
            // The second argument is a file name built from the local time in yyyyMMdd_HHmmss
            // form, so two runs in the same second produce the same name.
            exportPath = ts_FileTools.EnsureIsFilePath(exportPath, String.Format("Contracts{0}.txt", DateTime.Now.ToString("yyyyMMdd_HHmmss")));

            // With append set to false, an existing file at the path is overwritten. The text is
            // written in Encoding.Default.
            using (TextWriter textWriter = new StreamWriter(exportPath, false, Encoding.Default))
            {
                foreach (var contract in contracts)
                {
                    // Each piece is written with no separator, so the record layout comes entirely
                    // from the builder and its field configurations. The terminator is written
                    // once per contract, after all of its pieces.
                    var linesForContract = dataBuilder.GetData(contract);
                    foreach (var line in linesForContract)
                    {
                        textWriter.Write(line.ToString());
                    }
                    textWriter.Write(configuration.NewLineTerminator);
                }
            }


            // Success is reported whenever the loop completes; any exception from the builder or
            // the writer propagates instead.
            return OperationResult.Succeeded();
        }
    }
}
