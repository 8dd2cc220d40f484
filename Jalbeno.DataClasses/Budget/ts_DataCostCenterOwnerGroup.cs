/*
 * Maps a CostCenterOwnerGroup row into an object that keeps its cost center only as an id and
 * resolves it against the cached cost center list on every read of CostCenter.
 */
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>One row of the table CostCenterOwnerGroup: a cost center contracts of an owner group may be booked to.</summary>
    public class ts_DataCostCenterOwnerGroup : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CostCenterOwnerGroupId, t.CostCenterId, t.GruppeID, t.LastModified, t.UserModified FROM CostCenterOwnerGroup t";

        /// <summary>
        /// Kept private; callers get the resolved object through CostCenter.
        /// </summary>
        private readonly int m_costCenterId;

        internal ts_DataCostCenterOwnerGroup(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CostCenterOwnerGroupId = Field<int>(record, 0);
            m_costCenterId = Field<int>(record, 1);
            GruppeID = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return CostCenterOwnerGroupId; }
        }

        internal int CostCenterOwnerGroupId { get; private set; }

        public int GruppeID { get; private set; }

        public ts_DataCostCenter CostCenter
        {
            // Yields null when no cost center in the cached list has the stored id.
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == m_costCenterId); }
        }
    }
}
