using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table AbPersP: the press settings of a person (PNr); InWeb marks persons published on the web.</summary>
    public class ts_DataPersPresse : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.PNr, t.InWeb, t.LastModified, t.UserModified FROM AbPersP t";

        internal ts_DataPersPresse(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PNr = Field<int>(record, 0);
            InWeb = Field<bool>(record, 1);
        }

        public override int Value
        {
            get { return PNr; }
        }

        public int PNr { get; private set; }

        internal bool InWeb { get; private set; }
    }
}
