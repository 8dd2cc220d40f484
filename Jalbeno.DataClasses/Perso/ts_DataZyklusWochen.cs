using System.Data;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table ZyklusWochen: a day of a working time cycle (in the order of Tag), its shift type and the days off it earns.</summary>
    public class ts_DataZyklusWochen : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ZyklusWochenID, t.ZyklusID, t.Tag, t.AZTNr, t.DayOffCredit, t.LastModified, t.UserModified FROM ZyklusWochen t";

        internal ts_DataZyklusWochen(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZyklusWochenID = Field<int>(record, 0);
            ZyklusID = Field<int>(record, 1);
            Tag = Field<int>(record, 2);
            AZTNr = Field<int?>(record, 3);
            DayOffCredit = Field<double>(record, 4);
        }

        public override int Value
        {
            get { return ZyklusWochenID; }
        }

        public int ZyklusWochenID { get; private set; }

        public int ZyklusID { get; private set; }

        /// <summary>The place of the day in the cycle (1 the first).</summary>
        public int Tag { get; private set; }

        public int? AZTNr { get; private set; }

        /// <summary>The days off a day of this kind earns.</summary>
        public double DayOffCredit { get; private set; }

        /// <summary>The shift type of the day; null when it has none.</summary>
        public ts_DataAZTypen AzTyp
        {
            get { return AZTNr == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataAZTypen>(ts_BasicData.AzTyp, AZTNr.Value); }
        }
    }
}
