using System.Data;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// One row of the table OrderApprovalStatus: a step of the approval of orders, in the order of Sort;
    /// IsOrderEditable and IsPrintable say whether orders in the step may still be changed and be printed.
    /// </summary>
    public class ts_DataOrderApprovalStatus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.OrderApprovalStatusId, t.Name, t.Sort, t.IsOrderEditable, t.IsPrintable, t.LastModified, t.UserModified FROM OrderApprovalStatus t";

        internal ts_DataOrderApprovalStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            OrderApprovalStatusId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Sort = Field<int>(record, 2);
            IsOrderEditable = Field<bool>(record, 3);
            IsPrintable = Field<bool>(record, 4);
        }

        public override int Value
        {
            get { return OrderApprovalStatusId; }
        }

        public int OrderApprovalStatusId { get; private set; }

        public string Name { get; private set; }

        public int Sort { get; private set; }

        public bool IsOrderEditable { get; private set; }

        public bool IsPrintable { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
