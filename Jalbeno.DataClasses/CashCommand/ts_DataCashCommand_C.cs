/*
 * Loads the payment orders that match a filter and can fetch all their positions with one extra
 * query. It also creates new orders that join the list. The connection is kept for those later
 * calls.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.CashCommand
{
    /// <summary>The payment orders a filter selects; makes new ones.</summary>
    public class ts_DataCashCommand_C : List<ts_DataCashCommand>
    {
        private readonly TsDBA m_connection;

        public ts_DataCashCommand_C(TsDBA connection, CashCommandFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (filter.BillingPeriod != null)
                where.Add("t.BillingFrom <= {0} AND t.BillingTo >= {1}", filter.BillingPeriod.Value.End, filter.BillingPeriod.Value.Start.Date);
            if (filter.Persons != null)
                where.AddIn("t.PersNr", filter.Persons.Where(p => p != null).Select(p => p.PersNr).Distinct());
            AddRange(connection.Load(ts_DataCashCommand.SelectSql + where + " ORDER BY t.CashCommandId", record => new ts_DataCashCommand(connection, record), where.Values));
        }

        /// <summary>Loads the positions of all commands with one query.</summary>
        public void LoadPositions()
        {
            // With no commands there is nothing to ask for, so no query runs.
            if (Count == 0)
                return;
            SqlWhere where = new SqlWhere().AddIn("t.CashCommandId", this.Select(c => c.CashCommandId));
            ILookup<int, ts_DataCashCommandPos> positions = m_connection.Load(ts_DataCashCommandPos.SelectSql + where, record => new ts_DataCashCommandPos(m_connection, record), where.Values)
                .ToLookup(p => p.CashCommandId);
            // A command without positions gets an empty sequence from the lookup, so its list is
            // set to empty instead of being loaded again later.
            ForEach(c => c.SetPositions(positions[c.CashCommandId]));
        }

        /// <summary>A new payment order (saved with its Save); it is added to the collection.</summary>
        public ts_DataCashCommand GetNew()
        {
            var command = new ts_DataCashCommand(m_connection);
            Add(command);
            return command;
        }
    }
}
