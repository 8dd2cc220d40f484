/*
 * Holds one extra field value of a contract, read from ContractField. The value is stored as
 * invariant text, and DataValue converts it on every read according to the field type's DataType.
 * Because of this, a value written under one culture reads back the same under any other. The
 * contract and the field type can be set as objects or kept as bare keys. GetValues takes the
 * contract's current VertragsNr whenever a contract object is set.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table ContractField: the value of an extra field of a contract, stored as invariant
    /// text and read back as the field type's kind of value (text, number, yes/no, date).
    /// </summary>
    public class ts_DataContractField : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.ContractFieldId, t.ContractID, t.ContractFieldTypeId, t.ValueText, t.LastModified, t.UserModified FROM ContractField t";

        private int m_contractId;
        private int m_contractFieldTypeId;
        private ts_DataPersContract m_contract;
        private ts_DataContractFieldType m_contractFieldType;
        private string m_valueText;

        internal ts_DataContractField(TsDBA connection) : base(connection)
        {
        }

        /// <summary>
        /// Only the key, the two ids and the text are read; the contract and field type objects
        /// stay null until assigned or, for the type, until first read.
        /// </summary>
        internal ts_DataContractField(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContractFieldId = Field<int>(record, 0);
            m_contractId = Field<int>(record, 1);
            m_contractFieldTypeId = Field<int>(record, 2);
            m_valueText = Field<string>(record, 3);
            MarkSaved();
        }

        protected override string Table { get { return "ContractField"; } }

        protected override string KeyColumn { get { return "ContractFieldId"; } }

        protected override string[] Columns { get { return new[] { "ContractID", "ContractFieldTypeId", "ValueText" }; } }

        protected override object[] GetValues()
        {
            // The order must match Columns: contract id, field type id, text. An assigned contract
            // takes precedence over m_contractId, so its VertragsNr is read at save time.
            return new object[] { m_contract == null ? m_contractId : m_contract.VertragsNr, m_contractFieldTypeId, m_valueText };
        }

        protected override int Key
        {
            get { return ContractFieldId; }
            set { ContractFieldId = value; }
        }

        public int ContractFieldId { get; private set; }

        public ts_DataPersContract PersContract
        {
            get { return m_contract; }
            set
            {
                m_contract = value;
                m_contractId = value == null ? 0 : value.VertragsNr;
            }
        }

        public ts_DataContractFieldType ContractFieldType
        {
            get
            {
                // Loaded on first read by m_contractFieldTypeId and then kept; a missing type
                // gives null and is looked up again on the next read.
                return m_contractFieldType ?? (m_contractFieldType = Connection.Load(ts_DataContractFieldType.SelectSql + " WHERE t.ContractFieldTypeId = @p0",
                    record => new ts_DataContractFieldType(Connection, record), m_contractFieldTypeId).FirstOrDefault());
            }
            set
            {
                m_contractFieldType = value;
                m_contractFieldTypeId = value == null ? 0 : value.ContractFieldTypeId;
            }
        }

        /// <summary>The value as the field type's kind (string, int, double, bool or DateTime); null when empty.</summary>
        public object DataValue
        {
            get
            {
                // Null and empty text both read as null, so setting "" clears the value.
                if (string.IsNullOrEmpty(m_valueText))
                    return null;
                switch (ContractFieldType.DataType)
                {
                    case FieldDataType.Int:
                        // Text that does not fit the type, such as "abc" for Int, makes Parse
                        // throw a FormatException.
                        return int.Parse(m_valueText, CultureInfo.InvariantCulture);
                    case FieldDataType.Float:
                        return double.Parse(m_valueText, CultureInfo.InvariantCulture);
                    case FieldDataType.Bool:
                        return bool.Parse(m_valueText);
                    case FieldDataType.Date:
                        return DateTime.Parse(m_valueText, CultureInfo.InvariantCulture);
                    default:
                        return m_valueText;
                }
            }
            // For example, 1.5 is stored as "1.5" and true as "True", which bool.Parse reads back
            // without regard to case.
            set { m_valueText = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture); }
        }
    }
}
