using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Jahresabschluss: a year close of the time accounts of a department: of a kind, from a month (yyyyMM) on.</summary>
    public class ts_DataJahresabschluss : ts_DataRecord
    {
        private static readonly string[] s_columns = { "DienstplanArtenId", "YearCloseTypeId", "VonJahrMonat", "BisJahrMonat", "Abgeschlossen" };
        internal static readonly string SelectSql = Select("Jahresabschluss", "JahresabschlussId", s_columns);

        internal ts_DataJahresabschluss(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataJahresabschluss(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Jahresabschluss"; } }

        protected override string KeyColumn { get { return "JahresabschlussId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int DienstplanArtenId
        {
            get { return Get<int>("DienstplanArtenId"); }
            set { Set("DienstplanArtenId", value); }
        }

        public int YearCloseTypeId
        {
            get { return Get<int>("YearCloseTypeId"); }
            set { Set("YearCloseTypeId", value); }
        }

        public int VonJahrMonat
        {
            get { return Get<int>("VonJahrMonat"); }
            set { Set("VonJahrMonat", value); }
        }

        public int BisJahrMonat
        {
            get { return Get<int>("BisJahrMonat"); }
            set { Set("BisJahrMonat", value); }
        }

        /// <summary>Whether the year is closed.</summary>
        public bool Abgeschlossen
        {
            get { return Get<bool>("Abgeschlossen"); }
            set { Set("Abgeschlossen", value); }
        }

        /// <summary>The month the close starts with.</summary>
        public Jalbeno.Framework.Tools.YearMonth PeriodMonth
        {
            get { return new Jalbeno.Framework.Tools.YearMonth(VonJahrMonat / 100, VonJahrMonat % 100); }
        }

        public override string ToString()
        {
            return (VonJahrMonat / 100) + "/" + (VonJahrMonat % 100).ToString("00");
        }
    }
}
