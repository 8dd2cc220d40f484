using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table ABGruppe: a group of work areas a staff contract works in by default, of modules.</summary>
    public class ts_DataABGruppe : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Name", "Module" };
        internal static readonly string SelectSql = Select("ABGruppe", "ABGruppeID", s_columns);

        internal ts_DataABGruppe(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataABGruppe(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "ABGruppe"; } }

        protected override string KeyColumn { get { return "ABGruppeID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int ABGruppeID
        {
            get { return Key; }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        /// <summary>The modules (flags) the group is for.</summary>
        public ts_Module Module
        {
            get { return Get<ts_Module>("Module"); }
            set { Set("Module", value); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
