/*
 * Reads one TourContract row that links a tour to a contract, and loads the contract itself only
 * when asked for.
 */
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Tours
{
    /// <summary>One row of the table TourContract: a contract of the staff going on a tour.</summary>
    public class ts_DataTourContract : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.TourContractID, t.TourID, t.ContractID, t.LastModified, t.UserModified FROM TourContract t";

        internal ts_DataTourContract(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            TourContractID = Field<int>(record, 0);
            TourID = Field<int>(record, 1);
            ContractID = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return TourContractID; }
        }

        public int TourContractID { get; private set; }

        public int TourID { get; private set; }

        internal int ContractID { get; private set; }

        public ts_DataPersContract Contract
        {
            // Each read runs a new query through ts_DataPersContract_C with ContractID, so a
            // caller that uses it repeatedly should keep the result; null when no contract is
            // found.
            get { return new ts_DataPersContract_C(Connection, ContractID).FirstOrDefault(); }
        }
    }
}
