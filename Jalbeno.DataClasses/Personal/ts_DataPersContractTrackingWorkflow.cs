using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersContractTrackingWorkflow: a step of the contract tracking and who does it.</summary>
    public partial class ts_DataPersContractTrackingWorkflow : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.WorkflowID, t.ByUser, t.DocumentType, t.StatusId, t.LastModified, t.UserModified FROM PersContractTrackingWorkflow t";

        internal ts_DataPersContractTrackingWorkflow(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            WorkflowID = Field<int>(record, 0);
            ByUser = new ts_DataUser(Field<string>(record, 1));
            DocumentType = Field<ts_DataPersContractConfirmation.ts_DocumentType>(record, 2);
            m_statusId = Field<int>(record, 3);
        }

        private readonly int m_statusId;

        /// <summary>The kind of documents the step tracks.</summary>
        public ts_DataPersContractConfirmation.ts_DocumentType DocumentType { get; private set; }

        /// <summary>The status the step records.</summary>
        public ts_DataPersContractDateStatus ContractTrackingStatus
        {
            get { return Global.ts_evt.BasicCache.GetData_C<ts_DataPersContractDateStatus_C>(Global.ts_BasicData.ContractDateStatus).FirstOrDefault(st => st.StatusId == m_statusId); }
        }

        public override int Value
        {
            get { return WorkflowID; }
        }

        public int WorkflowID { get; private set; }

        /// <summary>The user, or the database role, that does the step.</summary>
        public ts_DataUser ByUser { get; private set; }
    }
}
