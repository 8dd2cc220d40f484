using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersAgentur: a relation between two contacts: the parent (PersNr, e.g. a company or agency) and the child (ChildPersNr, e.g. its employee), of a kind, with the function of the child and the salutations used when writing to the child through the parent.</summary>
    public class ts_DataPersAgentur : ts_DataRecord
    {
        private static readonly string[] s_columns = { "PersNr", "ChildPersNr", "Kontaktart", "Anschreiben", "Funktion", "AdressAnrede", "BriefAnrede", "Bemerkung", "CreateAt", "UserCreate", "Sort" };
        internal static readonly string SelectSql = Select("PersAgentur", "PersAgenturID", s_columns);

        internal ts_DataPersAgentur(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersAgentur(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersAgentur"; } }

        protected override string KeyColumn { get { return "PersAgenturID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        public int ChildPersNr
        {
            get { return Get<int>("ChildPersNr"); }
            set { Set("ChildPersNr", value); }
        }

        public eKontaktart ArtOfRelation
        {
            get { return Get<eKontaktart>("Kontaktart"); }
            set { Set("Kontaktart", value); }
        }

        /// <summary>Whether the child gets the letters to the parent.</summary>
        public bool Anschreiben
        {
            get { return Get<bool>("Anschreiben"); }
            set { Set("Anschreiben", value); }
        }

        public string Funktion
        {
            get { return Get<string>("Funktion"); }
            set { Set("Funktion", value); }
        }

        public string AdressAnrede
        {
            get { return Get<string>("AdressAnrede"); }
            set { Set("AdressAnrede", value); }
        }

        public string BriefAnrede
        {
            get { return Get<string>("BriefAnrede"); }
            set { Set("BriefAnrede", value); }
        }

        public string Bemerkung
        {
            get { return Get<string>("Bemerkung"); }
            set { Set("Bemerkung", value); }
        }

        public DateTime? CreateAt
        {
            get { return Get<DateTime?>("CreateAt"); }
            set { Set("CreateAt", value); }
        }

        public string UserNameCreate
        {
            get { return Get<string>("UserCreate"); }
            set { Set("UserCreate", value); }
        }

        /// <summary>The rank of the relation.</summary>
        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        /// <summary>The kind of a relation.</summary>
        public enum eKontaktart
        {
            Contact = 0,
            Employee = 1,
            Customer = 2,
            Partner = 3
        }

        /// <summary>The parent contact.</summary>
        public ts_DataPersonal Parent
        {
            get { return ts_DataPersonal.Load(Connection, PersNr); }
            set { PersNr = value == null ? 0 : value.PersNr; }
        }

        /// <summary>The child contact.</summary>
        public ts_DataPersonal ChildPers
        {
            get { return ChildPersNr == 0 ? null : ts_DataPersonal.Load(Connection, ChildPersNr); }
            set { ChildPersNr = value == null ? 0 : value.PersNr; }
        }

        /// <summary>A new relation records when and by whom it was made.</summary>
        public override bool Save(out string message)
        {
            if (IsNew)
            {
                CreateAt = DateTime.Now;
                UserNameCreate = Connection.UserName;
            }
            return base.Save(out message);
        }
    }
}
