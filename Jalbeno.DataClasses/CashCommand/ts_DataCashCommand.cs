/*
 * Represents a payment order with its positions as an editable record. The base class builds the
 * insert and update from Table, KeyColumn, Columns and GetValues. Positions load lazily by the
 * command's id, or they come from SetPositions when a collection loads them in bulk. Save first
 * writes the command and then each dirty position, passing the command's key down so that the
 * positions of a new command get its id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.CashCommand
{
    /// <summary>
    /// One row of the table CashCommand: a payment order for a person (of a contract, booked to a cost
    /// center) for a billing period, with its positions; Save writes it with its positions.
    /// </summary>
    public class ts_DataCashCommand : ts_DataEditable
    {
        /// <summary>
        /// The record constructor reads indexes 0 to 5 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.CashCommandId, t.PersNr, t.ContractID, t.CostCenterId, t.BillingFrom, t.BillingTo, t.LastModified, t.UserModified FROM CashCommand t";

        private List<ts_DataCashCommandPos> m_positions;

        internal ts_DataCashCommand(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataCashCommand(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CashCommandId = Field<int>(record, 0);
            PersNr = Field<int>(record, 1);
            ContractID = Field<int?>(record, 2);
            CostCenterId = Field<int?>(record, 3);
            // BillingFrom and BillingTo become one period; GetValues splits it back into Start and
            // End in the same column order.
            BillingPeriod = new Zeitraum(Field<DateTime>(record, 4), Field<DateTime>(record, 5));
            MarkSaved();
        }

        protected override string Table { get { return "CashCommand"; } }

        protected override string KeyColumn { get { return "CashCommandId"; } }

        /// <summary>
        /// Columns and GetValues must list the same fields in the same order: five names here, five
        /// values there.
        /// </summary>
        protected override string[] Columns { get { return new[] { "PersNr", "ContractID", "CostCenterId", "BillingFrom", "BillingTo" }; } }

        protected override object[] GetValues()
        {
            return new object[] { PersNr, ContractID, CostCenterId, BillingPeriod.Start, BillingPeriod.End };
        }

        protected override int Key
        {
            get { return CashCommandId; }
            set { CashCommandId = value; }
        }

        public int CashCommandId { get; private set; }

        public int PersNr { get; set; }

        public int? ContractID { get; set; }

        public int? CostCenterId { get; set; }

        public Zeitraum BillingPeriod { get; set; }

        public IList<ts_DataCashCommandPos> Positions
        {
            get
            {
                // A new command has no rows to load, so it gets an empty list. A saved command
                // queries its positions once and keeps the list, so positions added by AddPosition
                // stay in memory until Save.
                return m_positions ?? (m_positions = IsNew ? new List<ts_DataCashCommandPos>()
                    : Connection.Load(ts_DataCashCommandPos.SelectSql + " WHERE t.CashCommandId = @p0", record => new ts_DataCashCommandPos(Connection, record), CashCommandId));
            }
        }

        /// <summary>
        /// The collection uses this to fill the list from one query for many commands, so Positions
        /// needs no query of its own.
        /// </summary>
        internal void SetPositions(IEnumerable<ts_DataCashCommandPos> positions)
        {
            m_positions = positions.ToList();
        }

        public bool HasPositions
        {
            get { return Positions.Count > 0; }
        }

        /// <summary>A new position of the command (saved with it).</summary>
        public ts_DataCashCommandPos AddPosition()
        {
            var position = new ts_DataCashCommandPos(Connection);
            // Reading Positions first loads the stored positions of a saved command, so the new
            // position joins them instead of replacing them.
            Positions.Add(position);
            return position;
        }

        public override bool Save(out string message)
        {
            // The command is written first, so CashCommandId holds its key before the positions
            // take it.
            if (!base.Save(out message))
                return false;
            // Only dirty positions are written. The first one that fails stops the loop with its
            // message, and the positions already saved stay saved.
            foreach (ts_DataCashCommandPos position in Positions.Where(p => p.IsDirty))
            {
                position.CashCommandId = CashCommandId;
                if (!position.Save(out message))
                    return false;
            }
            return true;
        }
    }
}
