using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersContract: a contract of a person from VertragVon to VertragBis (open when NULL), with its place in the stage yearbook (BJB...).</summary>
    public class ts_DataPersContract : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ContractID, t.PersNr, t.VertragVon, t.VertragBis, t.BJBAufgabeNr, t.BJBGenPos, t.BJBSort, t.BJBPersonNr, t.LastModified, t.UserModified FROM PersContract t";

        internal ts_DataPersContract(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContractID = Field<int>(record, 0);
            PersNr = Field<int>(record, 1);
            VertragVon = Field<DateTime?>(record, 2);
            VertragBis = Field<DateTime?>(record, 3);
            BJBAufgabeNr = Field<int?>(record, 4);
            BJBGenPos = Field<string>(record, 5);
            BJBSort = Field<int?>(record, 6);
            BJBPersonNr = Field<int?>(record, 7);
        }

        public override int Value
        {
            get { return ContractID; }
        }

        internal int ContractID { get; private set; }

        public int PersNr { get; private set; }

        internal DateTime? VertragVon { get; private set; }

        internal DateTime? VertragBis { get; private set; }

        /// <summary>The yearbook function (ts_DataBuehnenJahrbuchFunction).</summary>
        public int? BJBAufgabeNr { get; private set; }

        public string BJBGenPos { get; private set; }

        public int? BJBSort { get; private set; }

        public int? BJBPersonNr { get; private set; }
    }
}
