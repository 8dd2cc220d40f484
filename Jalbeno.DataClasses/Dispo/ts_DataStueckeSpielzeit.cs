using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table StueckeSpielzeit: a production played in a season.</summary>
    public class ts_DataStueckeSpielzeit : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.StueckeSPZID, t.ProductionId, t.SeasonId, t.LastModified, t.UserModified FROM StueckeSpielzeit t";

        internal ts_DataStueckeSpielzeit(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            StueckeSPZID = Field<int>(record, 0);
            ProductionId = Field<int>(record, 1);
            SeasonId = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return StueckeSPZID; }
        }

        public int StueckeSPZID { get; private set; }

        public int ProductionId { get; private set; }

        public int SeasonId { get; private set; }
    }
}
