using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table AboSpz: a subscription (ZuAbo) offered in a season.</summary>
    public class ts_DataAboSpz : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.AboNr, t.ZuAbo, t.SpzNr, t.Bez, t.LongName, t.LastModified, t.UserModified FROM AboSpz t";

        internal ts_DataAboSpz(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AboNr = Field<int>(record, 0);
            ZuAbo = Field<int>(record, 1);
            SpzNr = Field<int>(record, 2);
            Bez = Field<string>(record, 3);
            LongName = Field<string>(record, 4);
        }

        public override int Value
        {
            get { return AboNr; }
        }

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
