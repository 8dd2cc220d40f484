/*
 * Maps one row of WorkVersion to an object. The base class writes it from Table, KeyColumn,
 * Columns, GetValues and Key. The record constructor assigns fields directly by position and then
 * calls MarkSaved. Setters go through Set with a property name. The work is loaded lazily by
 * WorkId or attached by the list without a query, and LanguageNames translates to and from the
 * stored LanguageCodes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Language;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// One row of the table WorkVersion: a version (edition) of a work with its publishing data.
    /// </summary>
    public class ts_DataWorkVersion : ts_DataWorkBase
    {
        /// <summary>
        /// The inner JOIN with Work returns only versions whose work exists, and it lets filters
        /// and ordering use the work's columns. The constructor reads indices 0 to 14 in this
        /// order.
        /// </summary>
        internal const string SelectSql = "SELECT t.WorkVersionId, t.WorkId, t.Version, t.PublisherId, t.CatalogNumber, t.LanguageCodes, t.OpusNumber, t.ISMN, t.SetNumber, t.OrderNumber, t.PurchaseNote, t.Note, t.PublicationYear, t.DurationSeconds, t.RoyaltyPercentage, t.LastModified, t.UserModified FROM WorkVersion t JOIN Work w ON w.WorkId = t.WorkId";

        private int m_workId;
        private ts_DataWork m_work;
        private string m_version;
        private int? m_publisherId;
        private string m_catalogNumber;
        private string m_languageCodes;
        private string m_opusNumber;
        private string m_ismn;
        private string m_setNumber;
        private string m_orderNumber;
        private string m_purchaseNote;
        private string m_note;
        private int? m_publicationYear;
        private int? m_durationSeconds;
        private double? m_royaltyPercentage;

        internal ts_DataWorkVersion(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataWorkVersion(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            WorkVersionId = Field<int>(record, 0);
            m_workId = Field<int>(record, 1);
            m_version = Field<string>(record, 2);
            m_publisherId = Field<int?>(record, 3);
            m_catalogNumber = Field<string>(record, 4);
            m_languageCodes = Field<string>(record, 5);
            m_opusNumber = Field<string>(record, 6);
            m_ismn = Field<string>(record, 7);
            m_setNumber = Field<string>(record, 8);
            m_orderNumber = Field<string>(record, 9);
            m_purchaseNote = Field<string>(record, 10);
            m_note = Field<string>(record, 11);
            m_publicationYear = Field<int?>(record, 12);
            m_durationSeconds = Field<int?>(record, 13);
            m_royaltyPercentage = Field<double?>(record, 14);
            // MarkSaved runs after all fields are filled, because the fields were set without
            // going through Set.
            MarkSaved();
        }

        protected override string Table
        {
            get { return "WorkVersion"; }
        }

        protected override string KeyColumn
        {
            get { return "WorkVersionId"; }
        }

        /// <summary>
        /// Columns and GetValues must list the same fourteen columns in the same order, since the
        /// base pairs them by position.
        /// </summary>
        protected override string[] Columns
        {
            get { return new[] { "WorkId", "Version", "PublisherId", "CatalogNumber", "LanguageCodes", "OpusNumber", "ISMN", "SetNumber", "OrderNumber", "PurchaseNote", "Note", "PublicationYear", "DurationSeconds", "RoyaltyPercentage" }; }
        }

        protected override object[] GetValues()
        {
            // The raw m_durationSeconds is written rather than Duration, so the database receives
            // whole seconds as an integer.
            return new object[] { m_workId, Version, m_publisherId, CatalogNumber, LanguageCodes, OpusNumber, ISMN, SetNumber, OrderNumber, PurchaseNote, Note, PublicationYear, m_durationSeconds, RoyaltyPercentage };
        }

        protected override int Key
        {
            get { return WorkVersionId; }
            set { WorkVersionId = value; }
        }

        public int WorkVersionId { get; private set; }

        public int WorkId
        {
            get { return m_workId; }
            set
            {
                // The cached work is dropped only when the id really changes, so the next read of
                // Work loads the work for the new id.
                if (m_workId != value)
                {
                    m_work = null;
                }
                Set(ref m_workId, value, "WorkId");
            }
        }

        /// <summary>The work of the version; setting it sets WorkId.</summary>
        public ts_DataWork Work
        {
            get { return m_work ?? (m_work = new ts_DataWork_C(Connection, m_workId).FirstOrDefault()); }
            set
            {
                // WorkId is set first because its setter clears m_work when the id changes.
                // Swapping the two lines would throw away the work just given. A null value throws
                // here.
                WorkId = value.WorkId;
                m_work = value;
            }
        }

        [Required]
        public string Version
        {
            get { return m_version; }
            set { Set(ref m_version, value, "Version"); }
        }

        public ts_DataPersonal Publisher
        {
            get { return m_publisherId == null ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(m_publisherId.Value); }
            // The change is reported under the name Publisher, although the stored field is
            // PublisherId.
            set { Set(ref m_publisherId, value == null ? (int?)null : value.PersNr, "Publisher"); }
        }

        public string CatalogNumber
        {
            get { return m_catalogNumber; }
            set { Set(ref m_catalogNumber, value, "CatalogNumber"); }
        }

        /// <summary>The two-letter codes of the version's languages, separated by ", ".</summary>
        public string LanguageCodes
        {
            get { return m_languageCodes; }
            set { Set(ref m_languageCodes, value, "LanguageCodes"); }
        }

        /// <summary>The names of the version's languages (LanguageCodes by name); a name no language has is kept as it is.</summary>
        public string LanguageNames
        {
            // Example: LanguageCodes " de,,en " splits to de and en. Each is replaced by the name
            // Languages.GetName returns, and a code it returns null for is kept as it is.
            get { return string.Join(", ", Split(LanguageCodes).Select(code => Languages.GetName(code) ?? code)); }
            // A null or empty value splits to nothing, so LanguageCodes becomes the empty string
            // rather than null.
            set { LanguageCodes = string.Join(", ", Split(value).Select(name => Languages.GetCode(name) ?? name)); }
        }

        public string OpusNumber
        {
            get { return m_opusNumber; }
            set { Set(ref m_opusNumber, value, "OpusNumber"); }
        }

        public string ISMN
        {
            get { return m_ismn; }
            set { Set(ref m_ismn, value, "ISMN"); }
        }

        public string SetNumber
        {
            get { return m_setNumber; }
            set { Set(ref m_setNumber, value, "SetNumber"); }
        }

        public string OrderNumber
        {
            get { return m_orderNumber; }
            set { Set(ref m_orderNumber, value, "OrderNumber"); }
        }

        public string PurchaseNote
        {
            get { return m_purchaseNote; }
            set { Set(ref m_purchaseNote, value, "PurchaseNote"); }
        }

        public string Note
        {
            get { return m_note; }
            set { Set(ref m_note, value, "Note"); }
        }

        public int? PublicationYear
        {
            get { return m_publicationYear; }
            set { Set(ref m_publicationYear, value, "PublicationYear"); }
        }

        /// <summary>The playing time (kept to the second).</summary>
        public TimeSpan? Duration
        {
            get { return m_durationSeconds == null ? (TimeSpan?)null : TimeSpan.FromSeconds(m_durationSeconds.Value); }
            // The cast drops fractions of a second: 90.7 seconds is stored as 90.
            set { Set(ref m_durationSeconds, value == null ? (int?)null : (int)value.Value.TotalSeconds, "Duration"); }
        }

        /// <summary>The share of royalties in percent.</summary>
        public double? RoyaltyPercentage
        {
            get { return m_royaltyPercentage; }
            set { Set(ref m_royaltyPercentage, value, "RoyaltyPercentage"); }
        }

        public override string ToString()
        {
            // Null when the version has no name yet.
            return Version;
        }

        /// <summary>Deletes the version with its note resources.</summary>
        public override bool Delete()
        {
            // NoteResource rows for the version are removed before base.Delete removes the version
            // row, and this runs even for an unsaved version with key 0. The result is whatever
            // base.Delete returns.
            Connection.ExecuteNonQuery("DELETE FROM NoteResource WHERE WorkVersionId = @p0", WorkVersionId);
            IsDeleted = true;
            return base.Delete();
        }

        /// <summary>Sets the work of a version the work's list holds, without marking the version changed.</summary>
        internal void AttachWork(ts_DataWork work)
        {
            m_work = work;
            // The work's id overwrites m_workId without going through Set.
            m_workId = work.WorkId;
        }

        private static string[] Split(string list)
        {
            // Null counts as an empty list. Parts are trimmed and empty ones dropped, so " de ,
            // ,en" gives de and en.
            return (list ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }
    }
}
