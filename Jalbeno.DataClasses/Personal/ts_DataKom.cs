using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table Kom: a communication entry (phone number, web address, ...) of a person with a
    /// note; secret entries are not published, locked ones (kept by an interface) are not edited.
    /// </summary>
    public class ts_DataKom : ts_DataRecord, ICommunicationEntry
    {
        private static readonly string[] s_columns = { "PersNr", "KomTypID", "Eintrag", "IsSecret", "Sort", "Bemerkung", "IsLocked" };
        internal static readonly string SelectSql = Select("Kom", "KomID", s_columns);
        private ts_DataPersonal m_person;

        internal ts_DataKom(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataKom(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Kom"; } }

        protected override string KeyColumn { get { return "KomID"; } }

        protected override string[] Columns { get { return s_columns; } }

        internal int KomID
        {
            get { return Key; }
        }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        internal int KomTypID
        {
            get { return Get<int>("KomTypID"); }
            set { Set("KomTypID", value); }
        }

        /// <summary>The number of the type of the entry.</summary>
        public int PersKTypID
        {
            get { return KomTypID; }
        }

        public string Eintrag
        {
            get { return Get<string>("Eintrag"); }
            set { Set("Eintrag", value); }
        }

        public bool IsSecret
        {
            get { return Get<bool>("IsSecret"); }
            set { Set("IsSecret", value); }
        }

        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        public string Bemerkung
        {
            get { return Get<string>("Bemerkung"); }
            set { Set("Bemerkung", value); }
        }

        /// <summary>The entry under the name the persons view's communication grid reads.</summary>
        public string Text
        {
            get { return Eintrag; }
            set { Eintrag = value; }
        }

        /// <summary>The note under the name the persons view's communication grid reads.</summary>
        public string Description
        {
            get { return Bemerkung; }
            set { Bemerkung = value; }
        }

        public bool IsLocked
        {
            get { return Get<bool>("IsLocked"); }
            set { Set("IsLocked", value); }
        }

        /// <summary>The type of the entry.</summary>
        public ts_DataKomTyp CommunicationEntryType
        {
            get { return PersKTyp; }
        }

        /// <summary>The type of the entry (from the cached types).</summary>
        public ts_DataKomTyp PersKTyp
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataKomTyp_C>(ts_BasicData.KommunikationArten).FirstOrDefault(t => t.KomTypID == KomTypID); }
            set { KomTypID = value == null ? 0 : value.KomTypID; }
        }

        /// <summary>The person the entry belongs to.</summary>
        public ts_DataPersonal Person
        {
            get
            {
                return m_person ?? (m_person = Connection.Load(ts_DataPersonal.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersonal(Connection, record), PersNr).FirstOrDefault());
            }
            set
            {
                m_person = value;
                PersNr = value == null ? 0 : value.PersNr;
            }
        }

        /// <summary>Whether the user may see and change the secret entries of the person.</summary>
        public bool HasPermissionForSecret()
        {
            return Person == null || Person.HasAccessToSecretData;
        }

        public override bool Delete()
        {
            bool deleted = base.Delete();
            IsDeleted = true;
            return deleted;
        }

        public override string ToString()
        {
            return Eintrag;
        }
    }
}
