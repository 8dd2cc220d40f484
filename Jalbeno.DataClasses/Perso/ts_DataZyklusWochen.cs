using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table ZyklusWochen: a week of a working time cycle, the shift type of each of its days.</summary>
    public partial class ts_DataZyklusWochen : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ZyklusWochenID, t.ZyklusID, t.Woche, t.AZTNrMo, t.AZTNrDi, t.AZTNrMi, t.AZTNrDo, t.AZTNrFr, t.AZTNrSa, t.AZTNrSo, t.LastModified, t.UserModified FROM ZyklusWochen t";

        internal ts_DataZyklusWochen(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataZyklusWochen(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZyklusWochenID = Field<int>(record, 0);
            ZyklusID = Field<int>(record, 1);
            Woche = Field<int>(record, 2);
            AZTNrMo = Field<int?>(record, 3);
            AZTNrDi = Field<int?>(record, 4);
            AZTNrMi = Field<int?>(record, 5);
            AZTNrDo = Field<int?>(record, 6);
            AZTNrFr = Field<int?>(record, 7);
            AZTNrSa = Field<int?>(record, 8);
            AZTNrSo = Field<int?>(record, 9);
        }

        public override int Value
        {
            get { return ZyklusWochenID; }
        }

        public int ZyklusWochenID { get; internal set; }

        public int ZyklusID { get; internal set; }

        public int Woche { get; internal set; }

        public int? AZTNrMo { get; internal set; }

        public int? AZTNrDi { get; internal set; }

        public int? AZTNrMi { get; internal set; }

        public int? AZTNrDo { get; internal set; }

        public int? AZTNrFr { get; internal set; }

        public int? AZTNrSa { get; internal set; }

        public int? AZTNrSo { get; internal set; }

        /// <summary>The shift type of the weekday; null when the day has none.</summary>
        public ts_DataAZTypen GetAzTyp(DayOfWeek day)
        {
            int? id = new[] { AZTNrSo, AZTNrMo, AZTNrDi, AZTNrMi, AZTNrDo, AZTNrFr, AZTNrSa }[(int)day];
            return id == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataAZTypen>(ts_BasicData.AzTyp, id.Value);
        }
    }
}
