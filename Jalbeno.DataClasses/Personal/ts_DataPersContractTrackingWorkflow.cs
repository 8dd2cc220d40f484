using System.Data;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersContractTrackingWorkflow: a step of the contract tracking and who does it.</summary>
    public class ts_DataPersContractTrackingWorkflow : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.WorkflowID, t.ByUser, t.LastModified, t.UserModified FROM PersContractTrackingWorkflow t";

        internal ts_DataPersContractTrackingWorkflow(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            WorkflowID = Field<int>(record, 0);
            ByUser = new ts_DataUser(Field<string>(record, 1));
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
