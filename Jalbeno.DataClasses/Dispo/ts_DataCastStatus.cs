using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table CastStatus: a state of a cast entry.</summary>
    [DataClass("Cast states")]
    public partial class ts_DataCastStatus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CastStatusID, t.Name, t.LastModified, t.UserModified FROM CastStatus t";

        internal ts_DataCastStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CastStatusID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
        }

        public override int Value
        {
            get { return CastStatusID; }
        }

        [Berichtsausgabe("Cast state no.")]
        public int CastStatusID { get; private set; }

        [Berichtsausgabe("Cast state")]
        public string Name { get; private set; }

        public enum CastStatusTyp
        {
            STATUS_OK = 1
        }
    }
}
