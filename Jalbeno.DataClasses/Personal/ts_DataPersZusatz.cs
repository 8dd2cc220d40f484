using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersZusatz: a value of additional person data; which value column is used depends on the type.</summary>
    public class ts_DataPersZusatz : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.PersZusatzID, t.PersNr, t.PersZDTypID, t.ValueString, t.ValueInt, t.ValueDateTime, t.LastModified, t.UserModified FROM PersZusatz t";

        internal ts_DataPersZusatz(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PersZusatzID = Field<int>(record, 0);
            PersNr = Field<int>(record, 1);
            PersZDTypID = Field<int>(record, 2);
            ValueString = Field<string>(record, 3);
            ValueInt = Field<int?>(record, 4);
            ValueDateTime = Field<DateTime?>(record, 5);
        }

        public override int Value
        {
            get { return PersZusatzID; }
        }

        internal int PersZusatzID { get; private set; }

        public int PersNr { get; private set; }

        public int PersZDTypID { get; private set; }

        public string ValueString { get; private set; }

        public int? ValueInt { get; private set; }

        public DateTime? ValueDateTime { get; private set; }

        /// <summary>The name of the type of the value.</summary>
        public string Bezeichnung
        {
            get { return (string)Connection.ExecuteScalar("SELECT Bez FROM PersZusatzTyp WHERE PersZDTypID = @p0", PersZDTypID); }
        }
    }
}
