using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersContractStatus: a status a contract can be in.</summary>
    public class ts_DataPersContractStatus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ContractStatusID, t.Name, t.LastModified, t.UserModified FROM PersContractStatus t";

        internal ts_DataPersContractStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContractStatusID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
        }

        public override int Value
        {
            get { return ContractStatusID; }
        }

        public int ContractStatusID { get; private set; }

        public string Name { get; private set; }
    }
}
