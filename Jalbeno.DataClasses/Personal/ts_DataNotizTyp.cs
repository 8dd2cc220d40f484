using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table NotizTyp: a kind of contact note, with the kind of communication it records.</summary>
    public class ts_DataNotizTyp : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Name", "KomTyp", "IsSingel" };
        internal static readonly string SelectSql = Select("NotizTyp", "NotizTypID", s_columns);

        internal ts_DataNotizTyp(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataNotizTyp(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "NotizTyp"; } }

        protected override string KeyColumn { get { return "NotizTypID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int NotizTypID
        {
            get { return Key; }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public ts_DataKomTyp.KomTyp KomTyp
        {
            get { return Get<ts_DataKomTyp.KomTyp>("KomTyp"); }
            set { Set("KomTyp", value); }
        }

        /// <summary>Whether notes of the kind are made one by one (offered under "new").</summary>
        public bool IsSingel
        {
            get { return Get<bool>("IsSingel"); }
            set { Set("IsSingel", value); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
