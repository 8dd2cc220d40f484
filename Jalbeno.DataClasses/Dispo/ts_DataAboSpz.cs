using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table AboSpz: a subscription (ZuAbo) offered in a season, with the seats it holds in each performance and their average price (for the budget).</summary>
    public class ts_DataAboSpz : ts_DataEditable
    {
        private static readonly string[] s_columns = { "ZuAbo", "SpzNr", "Bez", "LongName", "Places", "AvaragePrice" };
        internal const string SelectSql = "SELECT t.AboNr, t.ZuAbo, t.SpzNr, t.Bez, t.LongName, t.Places, t.AvaragePrice, t.LastModified, t.UserModified FROM AboSpz t";

        internal ts_DataAboSpz(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AboNr = Field<int>(record, 0);
            ZuAbo = Field<int>(record, 1);
            SpzNr = Field<int>(record, 2);
            Bez = Field<string>(record, 3);
            LongName = Field<string>(record, 4);
            Places = Field<int>(record, 5);
            AvaragePrice = Field<double>(record, 6);
            MarkSaved();
        }

        protected override string Table { get { return "AboSpz"; } }

        protected override string KeyColumn { get { return "AboNr"; } }

        protected override string[] Columns { get { return s_columns; } }

        protected override int Key
        {
            get { return AboNr; }
            set { AboNr = value; }
        }

        protected override object[] GetValues()
        {
            return new object[] { ZuAbo, SpzNr, Bez, LongName, Places, AvaragePrice };
        }

        /// <summary>The seats the subscription holds in each of its performances.</summary>
        public int Places { get; set; }

        /// <summary>The average price of a seat of the subscription.</summary>
        public double AvaragePrice { get; set; }

        public int AboNr { get; private set; }

        public int ZuAbo { get; private set; }

        public int SpzNr { get; private set; }

        public string Bez { get; private set; }

        public string LongName { get; private set; }

        public ts_DataAbo SubscriptionMain
        {
            get { return new ts_DataAbo_C(Connection).FirstOrDefault(a => a.ZuAbo == ZuAbo); }
        }
    }
}
