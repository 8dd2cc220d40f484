/*
 * Maps one row read with SelectSql into a read-only object. The constructor reads the id, number
 * and description by column position; the id also serves as Value, and the description is the
 * display text.
 */
using System.Data;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>One row of the table AllocationGroup: a group payments are allocated to in the accounts.</summary>
    public class ts_DataAllocationGroup : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.AllocationGroupId, t.AllocationGroupNo, t.AllocationGroupDescription, t.LastModified, t.UserModified FROM AllocationGroup t";

        internal ts_DataAllocationGroup(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Positions 0 to 2 follow SelectSql; the trailing LastModified and UserModified
            // columns are not read here.
            AllocationGroupId = Field<int>(record, 0);
            AllocationGroupNo = Field<string>(record, 1);
            AllocationGroupDescription = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return AllocationGroupId; }
        }

        public int AllocationGroupId { get; private set; }

        public string AllocationGroupNo { get; private set; }

        public string AllocationGroupDescription { get; private set; }

        public override string ToString()
        {
            return AllocationGroupDescription;
        }
    }
}
