/*
 * Wraps one read-only row of ContractFieldType, filled once from a data record whose column
 * positions follow SelectSql. Every property has a private setter, so nothing in this class
 * changes the row after it is read.
 */
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ContractFieldType: an extra field contracts can hold (its code, caption, note and kind of value).</summary>
    public class ts_DataContractFieldType : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ContractFieldTypeId, t.CategoryCode, t.CategoryName, t.Note, t.DataType, t.LastModified, t.UserModified FROM ContractFieldType t";

        internal ts_DataContractFieldType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // The indexes 0 to 4 follow the column order of SelectSql. Reordering that string
            // without changing these indexes would put values in the wrong properties; positions 5
            // and 6 (LastModified, UserModified) are not read here.
            ContractFieldTypeId = Field<int>(record, 0);
            CategoryCode = Field<string>(record, 1);
            CategoryName = Field<string>(record, 2);
            Note = Field<string>(record, 3);
            DataType = Field<FieldDataType>(record, 4);
        }

        /// <summary>
        /// Value hands out the row key, ContractFieldTypeId.
        /// </summary>
        public override int Value
        {
            get { return ContractFieldTypeId; }
        }

        public int ContractFieldTypeId { get; private set; }

        public string CategoryCode { get; private set; }

        public string CategoryName { get; private set; }

        public string Note { get; private set; }

        public FieldDataType DataType { get; private set; }
    }
}
