using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Zyklen: a cycle of weeks staff contracts work by (their model).</summary>
    public class ts_DataZyklen : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Name", "Wochen" };
        internal static readonly string SelectSql = Select("Zyklen", "ZyklusID", s_columns);

        internal ts_DataZyklen(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataZyklen(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Zyklen"; } }

        protected override string KeyColumn { get { return "ZyklusID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int ZyklusID
        {
            get { return Key; }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        /// <summary>The number of weeks of the cycle.</summary>
        public int Wochen
        {
            get { return Get<int>("Wochen"); }
            set { Set("Wochen", value); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
