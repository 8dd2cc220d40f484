using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table BankAccount: a bank account of a person.</summary>
    public class ts_DataBankAccount : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.BankAccountId, t.PersNr, t.AccountHolder, t.AccountNumber, t.BankCode, t.BankName, t.Iban, t.SWIFTNumber, t.Sort, " +
                                          "t.LastModified, t.UserModified FROM BankAccount t";

        internal ts_DataBankAccount(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            BankAccountId = Field<int>(record, 0);
            PersNr = Field<int>(record, 1);
            AccountHolder = Field<string>(record, 2);
            AccountNumber = Field<string>(record, 3);
            BankCode = Field<string>(record, 4);
            BankName = Field<string>(record, 5);
            Iban = Field<string>(record, 6);
            SWIFTNumber = Field<string>(record, 7);
        }

        public override int Value
        {
            get { return BankAccountId; }
        }

        internal int BankAccountId { get; private set; }

        internal int PersNr { get; private set; }

        public string AccountHolder { get; private set; }

        public string AccountNumber { get; private set; }

        public string BankCode { get; private set; }

        public string BankName { get; private set; }

        public string Iban { get; private set; }

        public string SWIFTNumber { get; private set; }
    }
}
