/*
 * Writes wage data to one CSV file, laid out by settings supplied as an XML string. Configure must
 * run first: it deserializes the XML into ConfigurableWageDataExportSettings. ExportData then
 * loads records for the departments and month through GarlatorLohnartDAL. FieldExportDataBuilder,
 * driven by the field configurations, turns each record into one CSV record, written by CsvWriter
 * after an optional header. The configuration-based overload builds the path inside the export
 * folder and returns it as the only exported file. Progress, cancellation and error events are not
 * supported.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Export;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;
using Jalbeno.Perso.Export.GARLATOR;

namespace Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport
{
    /// <summary>
    /// Konfigurierbarer Lohndaten-Export
    /// </summary>
    [ExportSettingsTypeAttribute("Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport.ConfigurableWageDataExportSettings, TS_Perso")]
    [ExportSettingsPage("Jalbeno.Perso.Forms.Export.GeneralSettingsPage, TS_Perso.Forms", 0)]
    [ExportSettingsPage("Jalbeno.Perso.Forms.Export.ConfigurableWageDataExport.CsvSettingsPage, TS_Perso.Forms", 1)]
    [ExportSettingsPage("Jalbeno.Perso.Forms.Export.ConfigurableWageDataExport.FieldConfigurationsPage, TS_Perso.Forms", 2)]
    public class ConfigurableWageDataExportProvider : IWageDataExportProvider, IConfigurable<string>
    {
        /// <summary>
        /// Stays null until Configure runs, and ExportData refuses to work while it is null.
        /// </summary>
        private ConfigurableWageDataExportSettings m_settings = null;

        public bool SupportsProgressNotification
        {
            get { return false; }
        }

        public bool SupportsCancellation
        {
            get { return false; }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurableWageDataExportProvider"/> class.
        /// </summary>
        public ConfigurableWageDataExportProvider()
        {
        }
        #endregion

        #region Implementation of IWageDataExportProvider

        /// <summary>
        /// The accessors store nothing, so handlers attached here are discarded and this event is
        /// never raised.
        /// </summary>
        event ExportErrorEventHandler IWageDataExportProvider.ExportError
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Progress handlers are discarded in the same way, matching SupportsProgressNotification
        /// returning false.
        /// </summary>
        event ExportProgressEventHandler IWageDataExportProvider.ExportProgressChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Does nothing, since SupportsCancellation reports false.
        /// </summary>
        public void Cancel()
        {
        }

        public bool IsCancelling
        {
            get { return false; }
        }

        /// <summary>
        /// Precondition: Configure has set the settings, otherwise this throws
        /// InvalidOperationException before any data is loaded or any file is opened.
        /// </summary>
        public void ExportData(string fileName, ts_DataDienstplanArten[] departments, YearMonth month)
        {
            if (m_settings == null)
            {
                throw new System.InvalidOperationException("ExportProvider not configured properly");
            }
            var csvConfig = m_settings.CsvConfiguration;
            var fieldConfigs = m_settings.FieldConfigurations;

            var factory = new WageDataExportFieldFactory();
            var csvWageBuilder = new FieldExportDataBuilder<GarlatorLohnartDaten>(factory, fieldConfigs);
            // The records are loaded before the writer is created, so a loading failure happens
            // before the file is opened.
            var wageData = GarlatorLohnartDAL.LoadData(departments, month);
            using (var writer = new CsvWriter(fileName))
            {
                // The CSV settings are applied before anything is written, so the header record
                // uses them too.
                writer.Configure(csvConfig);
                if (csvConfig.WriteHeader)
                {
                    writer.WriteHeaderRecord(csvWageBuilder.GetHeader());
                }
                foreach (var wage in wageData)
                {
                    // Each loaded wage entry becomes exactly one data record, and the field
                    // configurations decide its columns.
                    var data = csvWageBuilder.GetData(wage);
                    writer.WriteDataRecord(data);
                }
            }
        }
        /// <summary>
        /// Only the start month of the exported period reaches the file-based overload. The file
        /// name comes from ExportTools.GetPrettyFileName with a .csv extension and is placed in the
        /// configured export folder.
        /// </summary>
        public ExportResult ExportData(ExportWageDataConfiguration configuration)
        {
            string fileName = Path.Combine(configuration.GetExportFolder().FullName, ExportTools.GetPrettyFileName(configuration, ".csv"));
            ExportData(fileName, configuration.ExportedDepartments, configuration.ExportedPeriod.Start);

            var configurableExportResult = new ExportResult
            {
                ExportedFiles = new[]
                {
                    fileName
                }
            };

            return configurableExportResult;
        }

        /// <summary>
        /// This provider produces no protocol, so callers get null.
        /// </summary>
        public WageExportProtocol GetProtocol()
        {
            return null;
        }

        public string GetFileName()
        {
            return null;
        }

        #endregion

        #region IConfigurable

        /// <summary>
        /// Replaces any earlier settings. The string must be XML that deserializes into
        /// ConfigurableWageDataExportSettings.
        /// </summary>
        public void Configure(string configuration)
        {
            m_settings = configuration.DeserializeFromXmlString<ConfigurableWageDataExportSettings>();
        }

        #endregion

        #region IExportProvider

        /// <summary>
        /// Comes from the GetVersionedName extension called on this provider.
        /// </summary>
        public string Id
        {
            get { return this.GetVersionedName(); }
        }

        [LocalizationRequired(false)]
        public string Name
        {
            get { return "ConfigurableWageDataExport"; }
        }

        public string Description
        {
            get { return null; }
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

        #endregion
    }

    /// <summary>
    /// Settings root that Configure reads from XML. The constructor makes both members non-null, so
    /// a new instance carries default CSV settings and an empty field list.
    /// </summary>
    [XmlRoot]
    public class ConfigurableWageDataExportSettings
    {
        public ConfigurableWageDataExportSettings()
        {
            CsvConfiguration = new CsvConfiguration();
            FieldConfigurations = new List<FieldConfiguration>();
        }

        public List<FieldConfiguration> FieldConfigurations { get; set; }
        public CsvConfiguration CsvConfiguration { get; set; }
    }
}
