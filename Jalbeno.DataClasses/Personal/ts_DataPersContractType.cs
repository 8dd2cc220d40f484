using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersContractType: a type of contract.</summary>
    public class ts_DataPersContractType : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ContractTypeID, t.Name, t.LastModified, t.UserModified FROM PersContractType t";

        internal ts_DataPersContractType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContractTypeID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
        }

        public override int Value
        {
            get { return ContractTypeID; }
        }

        public int ContractTypeID { get; private set; }

        public string Name { get; private set; }
    }
}
