using System.Collections.Generic;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses
{
    /// <summary>Cash funds: those a filter selects (by number), or one by its key (a factory of new funds).</summary>
    public class ts_DataCashFund_C : List<ts_DataCashFund>
    {
        private readonly TsDBA m_connection;

        public ts_DataCashFund_C(TsDBA connection, CashFundFilter filter)
        {
            m_connection = connection;
            SqlWhere where = filter.ToWhere();
            AddRange(connection.Load(ts_DataCashFund.SelectSql + where + " ORDER BY t.CashFundId", record => new ts_DataCashFund(connection, record), where.Values));
        }

        public ts_DataCashFund_C(TsDBA connection, int cashFundId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataCashFund.SelectSql + " WHERE t.CashFundId = @p0", record => new ts_DataCashFund(connection, record), cashFundId));
        }

        /// <summary>A new fund, added to the collection and written by its Save.</summary>
        public ts_DataCashFund GetNew()
        {
            ts_DataCashFund cashFund = new ts_DataCashFund(m_connection);
            Add(cashFund);
            return cashFund;
        }

        /// <summary>The permission of the session's user on cash funds: write for members of a group with write right in the cash fund area.</summary>
        public static ts_enumRight GetPermission()
        {
            return ts_Security.GetPermission(ts_DataUserGruppe.ts_Berechtigungsbereich.Taschengeld);
        }
    }
}
