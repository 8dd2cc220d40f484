using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Abo: a subscription.</summary>
    public class ts_DataAbo : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ZuAbo, t.Name, t.LongName, t.LastModified, t.UserModified FROM Abo t";

        internal ts_DataAbo(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZuAbo = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            LongName = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return ZuAbo; }
        }

        public int ZuAbo { get; private set; }

        public string Name { get; private set; }

        public string LongName { get; private set; }
    }
}
