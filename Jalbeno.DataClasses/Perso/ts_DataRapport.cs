/*
 * Holds one time sheet layout read from the Rapport table, with its columns and format settings
 * loaded only when first asked for. The record constructor maps each select position to a
 * property, so the order in SelectSql and the order of those reads must match. Columns come from
 * ts_DataRapportSpalte_C and format settings from the XML text in FormatSettingsXml. Both are
 * cached for the life of the object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Rapport: the layout of the monthly time sheet, its columns (time accounts) and texts.</summary>
    public partial class ts_DataRapport : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.RapportID, t.Name, t.Mappe, t.FreieTage, t.QFormat, t.ShowHoildayBalanceInfo, t.FormatSettings, t.LastModified, t.UserModified FROM Rapport t";

        internal ts_DataRapport(TsDBA connection) : base(connection)
        {
        }

        /// <summary>
        /// Ordinals 0 to 6 follow SelectSql; LastModified and UserModified, at 7 and 8, are not
        /// read here.
        /// </summary>
        internal ts_DataRapport(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            RapportID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Mappe = Field<string>(record, 2);
            FreieTage = Field<bool>(record, 3);
            QFormat = Field<bool>(record, 4);
            ShowHoildayBalanceInfo = Field<bool>(record, 5);
            FormatSettingsXml = Field<string>(record, 6);
        }

        public override int Value
        {
            get { return RapportID; }
        }

        public int RapportID { get; internal set; }

        public string Name { get; internal set; }

        /// <summary>The sheet (template variant) the layout is filled into.</summary>
        public string Mappe { get; internal set; }

        /// <summary>The sheet shows the free-day balance.</summary>
        public bool FreieTage { get; internal set; }

        /// <summary>Landscape format.</summary>
        public bool QFormat { get; internal set; }

        public bool ShowHoildayBalanceInfo { get; internal set; }

        /// <summary>
        /// The raw XML as stored; the FormatSettings getter turns it into an object once.
        /// </summary>
        internal string FormatSettingsXml { get; set; }

        private IList<ts_DataRapportSpalte> m_columns;
        private RapportFormatSettings m_formatSettings;

        /// <summary>The columns, in their order.</summary>
        public IList<ts_DataRapportSpalte> RapportSpalte
        {
            // Loaded on first read and then kept, so rows added to the table later are not seen
            // through this object.
            get { return m_columns ?? (m_columns = new ts_DataRapportSpalte_C(Connection, this)); }
        }

        public RapportFormatSettings FormatSettings
        {
            get
            {
                if (m_formatSettings == null)
                {
                    // Null or empty text gives default settings rather than an error; malformed
                    // XML makes XmlSerializer throw.
                    if (string.IsNullOrEmpty(FormatSettingsXml))
                    {
                        m_formatSettings = new RapportFormatSettings();
                    }
                    else
                    {
                        using (var reader = new System.IO.StringReader(FormatSettingsXml))
                        {
                            // Only the first read parses, so later changes to FormatSettingsXml do
                            // not reach the cached object.
                            m_formatSettings = (RapportFormatSettings)new XmlSerializer(typeof(RapportFormatSettings)).Deserialize(reader);
                        }
                    }
                }
                return m_formatSettings;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
