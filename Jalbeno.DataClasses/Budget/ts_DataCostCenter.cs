using System;
using System.Data;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>One row of the table CostCenter: a cost center (its number and description).</summary>
    public partial class ts_DataCostCenter : ts_DataClass, IFormattable
    {
        internal const string SelectSql = "SELECT t.CostCenterId, t.Number, t.Description, t.LastModified, t.UserModified FROM CostCenter t";

        internal ts_DataCostCenter(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CostCenterId = Field<int>(record, 0);
            Number = Field<string>(record, 1);
            Description = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return CostCenterId; }
        }

        public int CostCenterId { get; private set; }

        public string Number { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            return ToString(null, null);
        }

        /// <summary>"N" gives the number, "D" the description, any other format both ("number description").</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            switch (format)
            {
                case "N":
                    return Number;
                case "D":
                    return Description;
                default:
                    return (Number + " " + Description).Trim();
            }
        }
    }
}
