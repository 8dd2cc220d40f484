/*
 * Holds one petty cash fund row, read from a record or started empty, and Save writes it back as
 * an insert or an update, chosen by whether the key is still 0. Its positions and orders load
 * lazily on first access unless the fund is new, and Closed is derived from those positions. A new
 * fund without a number takes its generated key as its number in a second statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// One row of the table CashFund: a petty cash fund of a user on a cost centre, open from OpenedOn
    /// (to ClosedOn), with its positions (deposits and bookings) and the orders paid from it.
    /// </summary>
    public class ts_DataCashFund : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CashFundId, t.CashFundNumber, t.Description, t.Note, t.OpenedOn, t.ClosedOn, t.OwnerUser, t.CostCenterId, t.IsPermanent, " +
                                          "t.LastModified, t.UserModified FROM CashFund t";

        private IList<ts_DataCashFundPosition> m_positions;
        private IList<ts_DataOrder> m_orders;

        internal ts_DataCashFund(TsDBA connection) : base(connection)
        {
            // A new fund starts with empty lists, so reading them runs no query for a fund that is
            // not stored yet.
            m_positions = new List<ts_DataCashFundPosition>();
            m_orders = new List<ts_DataOrder>();
        }

        internal ts_DataCashFund(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CashFundId = Field<int>(record, 0);
            CashFundNumber = Field<string>(record, 1);
            Description = Field<string>(record, 2);
            Note = Field<string>(record, 3);
            OpenedOn = Field<DateTime?>(record, 4);
            ClosedOn = Field<DateTime?>(record, 5);
            string owner = Field<string>(record, 6);
            // An empty or missing login leaves OwnerUser null.
            OwnerUser = string.IsNullOrEmpty(owner) ? null : new ts_DataUser(owner);
            CostCenterId = Field<int?>(record, 7);
            IsPermanent = Field<bool>(record, 8);
        }

        public override int Value
        {
            get { return CashFundId; }
        }

        public int CashFundId { get; private set; }

        /// <summary>The number of the fund; a new fund gets its key as number when saved.</summary>
        public string CashFundNumber { get; private set; }

        public string Description { get; set; }

        public string Note { get; set; }

        public DateTime? OpenedOn { get; set; }

        public DateTime? ClosedOn { get; set; }

        public ts_DataUser OwnerUser { get; set; }

        public int? CostCenterId { get; set; }

        public ts_DataCostCenter CostCenter
        {
            // Looked up in the shared basic-data cache on each read; the setter stores only the
            // id, and null clears it.
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == CostCenterId); }
            set { CostCenterId = value == null ? (int?)null : value.CostCenterId; }
        }

        /// <summary>A permanent fund is kept over the years.</summary>
        public bool IsPermanent { get; set; }

        /// <summary>A fund is closed once its rest was transferred to an order (a position of type ToOrder).</summary>
        public bool Closed
        {
            // Reads the positions, loading them on first use, and ignores ClosedOn.
            get { return CashFundPositions.Any(p => p.CashFundPositionType == CashFundPositionType.ToOrder); }
        }

        public IList<ts_DataCashFundPosition> CashFundPositions
        {
            // Loaded once for a stored fund. The setter replaces the list, and null makes the next
            // read load it again from the database.
            get { return m_positions ?? (m_positions = new ts_DataCashFundPosition_C(Connection, this)); }
            set { m_positions = value; }
        }

        public IList<ts_DataOrder> Orders
        {
            get { return m_orders ?? (m_orders = new ts_DataOrder_C(Connection, this)); }
            set { m_orders = value; }
        }

        public void Save()
        {
            string message;
            // The result and the message are dropped; callers that need them use Save(out
            // message).
            Save(out message);
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string message)
        {
            message = string.Empty;
            try
            {
                // Touch runs before the values are gathered, so the stamp that is saved is the one
                // it leaves.
                Touch();
                // There are eleven values. The insert binds the first ten as @p0 to @p9, and the
                // update also binds CashFundId as @p10.
                object[] values = { CashFundNumber, Description, Note, OpenedOn, ClosedOn, OwnerUser == null ? null : OwnerUser.UserName, CostCenterId, IsPermanent, LastModified, UserModified.UserName, CashFundId };
                if (CashFundId == 0)
                {
                    // The key is read back with MAX(CashFundId) in the same command, and from then
                    // on the fund counts as stored.
                    CashFundId = Convert.ToInt32(Connection.ExecuteScalar(
                        "INSERT INTO CashFund (CashFundNumber, Description, Note, OpenedOn, ClosedOn, OwnerUser, CostCenterId, IsPermanent, LastModified, UserModified) " +
                        "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9); SELECT MAX(CashFundId) FROM CashFund", values.Take(10).ToArray()));
                    if (string.IsNullOrEmpty(CashFundNumber))
                    {
                        // A fund inserted with key 42 and no number gets the number "42", written
                        // by a second statement.
                        CashFundNumber = CashFundId.ToString(CultureInfo.InvariantCulture);
                        Connection.ExecuteNonQuery("UPDATE CashFund SET CashFundNumber = @p0 WHERE CashFundId = @p1", CashFundNumber, CashFundId);
                    }
                }
                else
                {
                    Connection.ExecuteNonQuery(
                        "UPDATE CashFund SET CashFundNumber = @p0, Description = @p1, Note = @p2, OpenedOn = @p3, ClosedOn = @p4, OwnerUser = @p5, CostCenterId = @p6, " +
                        "IsPermanent = @p7, LastModified = @p8, UserModified = @p9 WHERE CashFundId = @p10", values);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only a DbException is turned into false with its message; any other exception
                // still propagates.
                message = ex.Message;
                return false;
            }
        }

        public bool Delete()
        {
            // Removes only the CashFund row by its key, and returns true whenever no exception is
            // thrown.
            Connection.ExecuteNonQuery("DELETE FROM CashFund WHERE CashFundId = @p0", CashFundId);
            return true;
        }

        public override string ToString()
        {
            // A new fund shows null until Save assigns it a number.
            return CashFundNumber;
        }
    }
}
