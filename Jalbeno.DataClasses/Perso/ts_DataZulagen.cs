using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Zulagen: a type of bonus (per cast or per day of duty), of the modules it is used in.</summary>
    public class ts_DataZulagen : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Name", "Module" };
        internal static readonly string SelectSql = Select("Zulagen", "ZulagenNr", s_columns);

        internal ts_DataZulagen(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataZulagen(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Zulagen"; } }

        protected override string KeyColumn { get { return "ZulagenNr"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int ZulagenNr
        {
            get { return Key; }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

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
