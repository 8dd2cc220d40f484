/*
 * Holds one cash fund position, read from a record or created empty, and remembers the status it
 * was loaded with, so a status change can be told apart from the stored one. The owning fund is
 * kept either as an object or only as an id, synced on assignment and again in Save. Save inserts
 * when the key is 0 and otherwise updates, and then makes the saved status the original one.
 */
using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// One row of the table CashFundPosition: a deposit or booking of a cash fund (value in its currency at
    /// its rate) with its validation status; OriginalStatus is the status it was loaded with.
    /// </summary>
    public class ts_DataCashFundPosition : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CashFundPositionId, t.CashFundId, t.CashFundPositionNumber, t.CashFundPositionReference, t.CashFundPositionType, t.CashFundStatus, " +
                                          "t.CurrencyId, t.CurrencyRate, t.Description, t.PositionDate, t.PositionValue, t.LastModified, t.UserModified FROM CashFundPosition t";

        /// <summary>
        /// Either may be set: the object when it is assigned or loaded on demand, the id when it is
        /// read from the record.
        /// </summary>
        private ts_DataCashFund m_cashFund;
        private int m_cashFundId;

        internal ts_DataCashFundPosition(TsDBA connection) : base(connection)
        {
            // A new position starts at rate 1, and OriginalStatus stays null until the first save.
            CurrencyRate = 1;
        }

        internal ts_DataCashFundPosition(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CashFundPositionId = Field<int>(record, 0);
            m_cashFundId = Field<int>(record, 1);
            CashFundPositionNumber = Field<string>(record, 2);
            CashFundPositionReference = Field<string>(record, 3);
            CashFundPositionType = Field<CashFundPositionType>(record, 4);
            CashFundStatus = Field<CashFundStatus>(record, 5);
            // Copied right after reading, so the two compare equal until the status is changed.
            OriginalStatus = CashFundStatus;
            CurrencyId = Field<int?>(record, 6);
            CurrencyRate = Field<double>(record, 7);
            Description = Field<string>(record, 8);
            PositionDate = Field<DateTime?>(record, 9);
            PositionValue = Field<decimal>(record, 10);
        }

        public override int Value
        {
            get { return CashFundPositionId; }
        }

        public int CashFundPositionId { get; private set; }

        public ts_DataCashFund CashFund
        {
            // Loaded on first read from m_cashFundId and kept; null when no fund has that id.
            get { return m_cashFund ?? (m_cashFund = new ts_DataCashFund_C(Connection, m_cashFundId).FirstOrDefault()); }
            set
            {
                m_cashFund = value;
                // A null fund clears the id to 0.
                m_cashFundId = value == null ? 0 : value.CashFundId;
            }
        }

        public string CashFundPositionNumber { get; set; }

        public string CashFundPositionReference { get; set; }

        public CashFundPositionType CashFundPositionType { get; set; }

        public CashFundStatus CashFundStatus { get; set; }

        /// <summary>The status when loaded (or last saved); null for a new position.</summary>
        public CashFundStatus? OriginalStatus { get; private set; }

        public int? CurrencyId { get; set; }

        public ts_DataCurrency Currency
        {
            // Looked up in the shared basic-data cache on each read; the setter keeps only the id.
            get { return ts_evt.BasicCache.GetData_C<ts_DataCurrency_C>(ts_BasicData.Currency).FirstOrDefault(c => c.CurrencyId == CurrencyId); }
            set { CurrencyId = value == null ? (int?)null : value.CurrencyId; }
        }

        public double CurrencyRate { get; set; }

        public string Description { get; set; }

        public DateTime? PositionDate { get; set; }

        public decimal PositionValue { get; set; }

        /// <summary>Inserts a new row (of a saved fund) or updates the existing one.</summary>
        public bool Save()
        {
            // Takes the fund's current key. A fund assigned while still new had key 0; after its
            // own Save gives it, say, key 17, this picks up 17.
            if (m_cashFund != null)
            {
                m_cashFundId = m_cashFund.CashFundId;
            }
            Touch();
            // There are thirteen values. The insert binds the first twelve as @p0 to @p11, and the
            // update binds all of them, with the key as @p12; the two enums are sent as integers.
            object[] values = { m_cashFundId, CashFundPositionNumber, CashFundPositionReference, CashFundPositionType, CashFundStatus, CurrencyId, CurrencyRate, Description, PositionDate, PositionValue,
                                LastModified, UserModified.UserName, CashFundPositionId };
            if (CashFundPositionId == 0)
            {
                // The key is read back with MAX(CashFundPositionId) in the same command.
                CashFundPositionId = Convert.ToInt32(Connection.ExecuteScalar(
                    "INSERT INTO CashFundPosition (CashFundId, CashFundPositionNumber, CashFundPositionReference, CashFundPositionType, CashFundStatus, CurrencyId, CurrencyRate, " +
                    "Description, PositionDate, PositionValue, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11); " +
                    "SELECT MAX(CashFundPositionId) FROM CashFundPosition", values.Take(12).ToArray()));
            }
            else
            {
                Connection.ExecuteNonQuery(
                    "UPDATE CashFundPosition SET CashFundId = @p0, CashFundPositionNumber = @p1, CashFundPositionReference = @p2, CashFundPositionType = @p3, CashFundStatus = @p4, " +
                    "CurrencyId = @p5, CurrencyRate = @p6, Description = @p7, PositionDate = @p8, PositionValue = @p9, LastModified = @p10, UserModified = @p11 WHERE CashFundPositionId = @p12", values);
            }
            // From here on, the saved status is the original one again.
            OriginalStatus = CashFundStatus;
            // Always true; database errors are not caught here and propagate.
            return true;
        }

        public bool Delete()
        {
            // Deletes the row by its key; errors propagate, and otherwise the result is true.
            Connection.ExecuteNonQuery("DELETE FROM CashFundPosition WHERE CashFundPositionId = @p0", CashFundPositionId);
            return true;
        }
    }
}
