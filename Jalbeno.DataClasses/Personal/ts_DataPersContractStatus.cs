using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersContractStatus: a status a contract is in, of a kind StatusTyp.</summary>
    public partial class ts_DataPersContractStatus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.VertragsStatusNr, t.Name, t.StatusTyp, t.Sort, t.LastModified, t.UserModified FROM PersContractStatus t";

        internal ts_DataPersContractStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            VertragsStatusNr = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            StatusTyp = Field<ContractStatusTyp>(record, 2);
            Sort = Field<int>(record, 3);
        }

        /// <summary>The place of the status in lists.</summary>
        public int Sort { get; private set; }

        public override int Value
        {
            get { return VertragsStatusNr; }
        }

        public int VertragsStatusNr { get; private set; }

        public string Name { get; private set; }

        public ContractStatusTyp StatusTyp { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>The kinds of status the program treats in its own way (budget checks, requests).</summary>
        public enum ContractStatusTyp
        {
            NoStatus = 0,
            in_Klaerung = 1,
            Dispo = 2,
            Fictiv = 3,
            Requested = 4,
            Acknowledgement = 5,
            AllocationCancellation = 6,
            Storno = 7,
            /// <summary>The contract is still missing.</summary>
            ContractMissing = 8
        }
    }
}
