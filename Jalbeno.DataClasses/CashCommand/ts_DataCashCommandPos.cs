/*
 * Represents one position of a payment order as an editable record, which the base class writes
 * from Columns and GetValues. Wage type, cost unit and currency are kept as nullable ids, and each
 * setter stores only the id. The wage type is queried from the database on every read, while cost
 * unit and currency are looked up in the cached basic data. The owning command sets CashCommandId
 * before saving.
 */
using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.CashCommand
{
    /// <summary>One row of the table CashCommandPos: a position of a payment order: quantity times value of a wage type, booked to a cost unit.</summary>
    public class ts_DataCashCommandPos : ts_DataEditable
    {
        /// <summary>
        /// The record constructor reads indexes 0 to 9 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.CashCommandPosId, t.CashCommandId, t.WageTypeId, t.CostUnitId, t.CurrencyId, t.ServiceDate, t.CashValue, t.Quantity, t.Tax, t.Description, t.LastModified, t.UserModified FROM CashCommandPos t";

        private int? m_wageTypeId;
        private int? m_costUnitId;
        private int? m_currencyId;

        internal ts_DataCashCommandPos(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataCashCommandPos(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CashCommandPosId = Field<int>(record, 0);
            CashCommandId = Field<int>(record, 1);
            m_wageTypeId = Field<int?>(record, 2);
            m_costUnitId = Field<int?>(record, 3);
            m_currencyId = Field<int?>(record, 4);
            ServiceDate = Field<DateTime?>(record, 5);
            CashValue = Field<double>(record, 6);
            Quantity = Field<double>(record, 7);
            Tax = Field<double>(record, 8);
            Description = Field<string>(record, 9);
            MarkSaved();
        }

        protected override string Table { get { return "CashCommandPos"; } }

        protected override string KeyColumn { get { return "CashCommandPosId"; } }

        /// <summary>
        /// These nine columns match the nine values of GetValues in order; the key column is not
        /// among them.
        /// </summary>
        protected override string[] Columns { get { return new[] { "CashCommandId", "WageTypeId", "CostUnitId", "CurrencyId", "ServiceDate", "CashValue", "Quantity", "Tax", "Description" }; } }

        protected override object[] GetValues()
        {
            return new object[] { CashCommandId, m_wageTypeId, m_costUnitId, m_currencyId, ServiceDate, CashValue, Quantity, Tax, Description };
        }

        protected override int Key
        {
            get { return CashCommandPosId; }
            set { CashCommandPosId = value; }
        }

        public int CashCommandPosId { get; private set; }

        /// <summary>
        /// The owning command assigns its key here during its Save.
        /// </summary>
        public int CashCommandId { get; internal set; }

        public ts_DataWageType WageType
        {
            // Nothing is cached, so each read runs the query again. The result is null when the id
            // is null or no row matches.
            get { return m_wageTypeId == null ? null : Connection.Load(ts_DataWageType.SelectSql + " WHERE t.WageTypeId = @p0", record => new ts_DataWageType(Connection, record), m_wageTypeId.Value).FirstOrDefault(); }
            set { m_wageTypeId = value == null ? (int?)null : value.WageTypeId; }
        }

        public ts_DataCostUnit CostUnit
        {
            // Searches the cached cost units by Value. An id missing from the cache gives null,
            // though the id itself is kept.
            get { return m_costUnitId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.Value == m_costUnitId.Value); }
            set { m_costUnitId = value == null ? (int?)null : value.Value; }
        }

        /// <summary>The currency or unit the quantity is counted in; null for the home currency.</summary>
        public ts_DataCurrency ForeignCurrency
        {
            get { return m_currencyId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCurrency_C>(ts_BasicData.Currency).FirstOrDefault(c => c.CurrencyId == m_currencyId.Value); }
            // Only the id is stored, so a later read returns the cached currency with that id, not
            // necessarily the object passed in.
            set { m_currencyId = value == null ? (int?)null : value.CurrencyId; }
        }

        /// <summary>The day of the service; null when the position covers several days.</summary>
        public DateTime? ServiceDate { get; set; }

        public double CashValue { get; set; }

        public double Quantity { get; set; }

        /// <summary>The sales tax rate in percent.</summary>
        public double Tax { get; set; }

        public string Description { get; set; }
    }
}
