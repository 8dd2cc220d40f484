using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table UrlaubsberechnungsModell: a model of leave or anniversary days by years (of age or of employment).</summary>
    public partial class ts_DataUrlaubsberechnungsModell : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ModellID, t.Name, t.NeedsBirthDay, t.SettingsType, t.Settings, t.LastModified, t.UserModified FROM UrlaubsberechnungsModell t";

        internal ts_DataUrlaubsberechnungsModell(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataUrlaubsberechnungsModell(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ModellID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            NeedsBirthDay = Field<bool>(record, 2);
            SettingsType = Field<string>(record, 3);
            SettingsXml = Field<string>(record, 4);
        }

        public override int Value
        {
            get { return ModellID; }
        }

        public int ModellID { get; internal set; }

        public string Name { get; internal set; }

        /// <summary>The years count from the birthday (else from the entry date).</summary>
        public bool NeedsBirthDay { get; internal set; }

        internal string SettingsType { get; set; }

        internal string SettingsXml { get; set; }

        private IList<ts_DataUrlaubsberechnungsModellItem> m_items;

        /// <summary>The tiers: from Jahr years on, Tage days.</summary>
        public IList<ts_DataUrlaubsberechnungsModellItem> Modell
        {
            get { return m_items ?? (m_items = Connection.Load(ts_DataUrlaubsberechnungsModellItem.SelectSql + " WHERE t.ModellID = @p0 ORDER BY t.Jahr", record => new ts_DataUrlaubsberechnungsModellItem(Connection, record), ModellID)); }
        }

        /// <summary>The settings of the model's calculation (read from Settings as SettingsType); null when there are none.</summary>
        public object CalculationModelSettings
        {
            get
            {
                Type type = string.IsNullOrEmpty(SettingsType) ? null : typeof(ts_DataUrlaubsberechnungsModell).Assembly.GetType(SettingsType);
                if (type == null || string.IsNullOrEmpty(SettingsXml))
                    return null;
                using (var reader = new System.IO.StringReader(SettingsXml))
                {
                    return new XmlSerializer(type).Deserialize(reader);
                }
            }
        }
    }
}
