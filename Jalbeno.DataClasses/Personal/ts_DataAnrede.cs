using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Anrede: a salutation.</summary>
    public class ts_DataAnrede : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.AnredeID, t.Name, t.Geschlechtid, t.LastModified, t.UserModified FROM Anrede t";

        internal ts_DataAnrede(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AnredeID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Geschlechtid = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return AnredeID; }
        }

        internal int AnredeID { get; private set; }

        public string Name { get; private set; }

        /// <summary>The gender the salutation stands for.</summary>
        public int Geschlechtid { get; private set; }
    }
}
