using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersContractDateStatus: a status of contract dates and a step of the contract tracking (its short name heads the tracking columns).</summary>
    public class ts_DataPersContractDateStatus : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Name", "NameShort", "Sort", "StatusTyp" };
        internal static readonly string SelectSql = Select("PersContractDateStatus", "StatusId", s_columns);

        internal ts_DataPersContractDateStatus(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersContractDateStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersContractDateStatus"; } }

        protected override string KeyColumn { get { return "StatusId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int StatusId
        {
            get { return Key; }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public string NameShort
        {
            get { return Get<string>("NameShort"); }
            set { Set("NameShort", value); }
        }

        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        public CDStatusTyp StatusTyp
        {
            get { return Get<CDStatusTyp>("StatusTyp"); }
            set { Set("StatusTyp", value); }
        }

        /// <summary>The kinds of status the program treats in its own way.</summary>
        public enum CDStatusTyp
        {
            None = 0,
            Confirm = 1,
            Confirmed = Confirm,
            Cancel = 2
        }

        /// <summary>The number of the status.</summary>
        public int CDStatusId
        {
            get { return StatusId; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
