using System.Linq;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>
    /// The settings of an order export plan (stored as XML): the orders of which approval status it
    /// exports and which status they get afterwards, the supplier field they need, and the CSV file.
    /// </summary>
    public class OrderExportPlanSettings
    {
        public OrderExportPlanSettings()
        {
            OutputPath = string.Empty;
            RowSeparator = @"\r\n";
            ColumnSeparator = ";";
            ValueDelimiter = "\"";
        }

        public int? OldOrderStatusId { get; set; }

        public int? NewOrderStatusId { get; set; }

        /// <summary>The status of the orders exported.</summary>
        [XmlIgnore]
        public ts_DataOrderApprovalStatus OldOrderStatus
        {
            get { return GetStatus(OldOrderStatusId); }
            set { OldOrderStatusId = value == null ? (int?)null : value.OrderApprovalStatusId; }
        }

        /// <summary>The status the exported orders get.</summary>
        [XmlIgnore]
        public ts_DataOrderApprovalStatus NewOrderStatus
        {
            get { return GetStatus(NewOrderStatusId); }
            set { NewOrderStatusId = value == null ? (int?)null : value.OrderApprovalStatusId; }
        }

        /// <summary>The name of the supplier's additional data that must have a value; empty exports all orders.</summary>
        public string SupplierField { get; set; }

        /// <summary>The CSV file; may hold {DateTime.date} placeholders.</summary>
        public string OutputPath { get; set; }

        /// <summary>The end of a row; "\r" and "\n" stand for the control characters.</summary>
        public string RowSeparator { get; set; }

        public string ColumnSeparator { get; set; }

        public string ValueDelimiter { get; set; }

        public bool AlwaysDelimit { get; set; }

        private static ts_DataOrderApprovalStatus GetStatus(int? id)
        {
            return id == null ? null : ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.OrderApprovalStatus).FirstOrDefault(s => s.OrderApprovalStatusId == id.Value);
        }
    }
}
