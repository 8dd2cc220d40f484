using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// One row of the table WageDataExportProfile: a named export of wage data with its export
    /// provider (by name), the provider's settings (XML the provider reads), the folder proposed for
    /// the files and whether (and to which mailing lists) the files are mailed.
    /// </summary>
    public class ts_DataWageDataExportProfile : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.WageDataExportProfileID, t.Name, t.ExportProvider, t.ExportProviderSettings, t.DefaultExportPath, t.SendMailSettings, t.LastModified, t.UserModified FROM WageDataExportProfile t";

        private string m_sendMailSettingsXml;
        private SendMailSettings m_sendMailSettings;

        internal ts_DataWageDataExportProfile(TsDBA connection) : base(connection)
        {
            Name = string.Empty;
        }

        internal ts_DataWageDataExportProfile(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            WageDataExportProfileID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            ExportProvider = Field<string>(record, 2);
            ExportProviderSettings = Field<string>(record, 3);
            DefaultExportPath = Field<string>(record, 4);
            m_sendMailSettingsXml = Field<string>(record, 5);
            MarkSaved();
        }

        protected override string Table { get { return "WageDataExportProfile"; } }

        protected override string KeyColumn { get { return "WageDataExportProfileID"; } }

        protected override string[] Columns { get { return new[] { "Name", "ExportProvider", "ExportProviderSettings", "DefaultExportPath", "SendMailSettings" }; } }

        protected override object[] GetValues()
        {
            string mail = m_sendMailSettings == null ? m_sendMailSettingsXml : ts_Serialization.SerializeToXmlString(m_sendMailSettings);
            return new object[] { Name, ExportProvider, ExportProviderSettings, DefaultExportPath, mail };
        }

        protected override int Key
        {
            get { return WageDataExportProfileID; }
            set { WageDataExportProfileID = value; }
        }

        public int WageDataExportProfileID { get; private set; }

        public string Name { get; set; }

        /// <summary>The name of the export provider (as registered).</summary>
        public string ExportProvider { get; set; }

        /// <summary>The settings of the provider as XML; null when it has none.</summary>
        public string ExportProviderSettings { get; set; }

        public string DefaultExportPath { get; set; }

        /// <summary>Whether and to whom the exported files are mailed (stored as XML).</summary>
        public SendMailSettings SendMailSettings
        {
            get
            {
                if (m_sendMailSettings == null)
                {
                    SendMailSettings settings;
                    m_sendMailSettings = !string.IsNullOrEmpty(m_sendMailSettingsXml) && ts_Serialization.TryDeserializeFromXmlString(m_sendMailSettingsXml, out settings) && settings != null
                        ? settings : new SendMailSettings();
                }
                return m_sendMailSettings;
            }
            set { m_sendMailSettings = value; }
        }

        /// <summary>Reloads the stored values (undoing changes not saved); a new row is left as it is.</summary>
        public void RejectChanges()
        {
            if (IsNew)
                return;
            ts_DataWageDataExportProfile stored = new ts_DataWageDataExportProfile_C(Connection, WageDataExportProfileID).FirstOrDefault();
            if (stored == null)
                return;
            Name = stored.Name;
            ExportProvider = stored.ExportProvider;
            ExportProviderSettings = stored.ExportProviderSettings;
            DefaultExportPath = stored.DefaultExportPath;
            m_sendMailSettingsXml = stored.m_sendMailSettingsXml;
            m_sendMailSettings = null;
            MarkSaved();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The wage data export profiles, ordered by name.</summary>
    public class ts_DataWageDataExportProfile_C : List<ts_DataWageDataExportProfile>
    {
        private readonly TsDBA m_connection;

        /// <summary>All profiles (withTracking is kept for the callers; the rows always track their changes).</summary>
        public ts_DataWageDataExportProfile_C(TsDBA connection, bool withTracking)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataWageDataExportProfile.SelectSql + " ORDER BY t.Name", record => new ts_DataWageDataExportProfile(connection, record)));
        }

        public ts_DataWageDataExportProfile_C(TsDBA connection, int primaryKey)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataWageDataExportProfile.SelectSql + " WHERE t.WageDataExportProfileID = @p0", record => new ts_DataWageDataExportProfile(connection, record), primaryKey));
        }

        /// <summary>A new profile (not yet stored) added to the list.</summary>
        public ts_DataWageDataExportProfile GetNew()
        {
            var profile = new ts_DataWageDataExportProfile(m_connection);
            Add(profile);
            return profile;
        }
    }
}
