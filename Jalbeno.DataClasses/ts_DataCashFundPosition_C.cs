using System.Collections.Generic;

namespace Jalbeno.DataClasses
{
    /// <summary>The positions of a cash fund by date; or one by its key (a factory of new positions).</summary>
    public class ts_DataCashFundPosition_C : List<ts_DataCashFundPosition>
    {
        private readonly TsDBA m_connection;

        public ts_DataCashFundPosition_C(TsDBA connection, ts_DataCashFund cashFund)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataCashFundPosition.SelectSql + " WHERE t.CashFundId = @p0 ORDER BY t.PositionDate, t.CashFundPositionId",
                record => new ts_DataCashFundPosition(connection, record) { CashFund = cashFund }, cashFund.CashFundId));
        }

        public ts_DataCashFundPosition_C(TsDBA connection, int cashFundPositionId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataCashFundPosition.SelectSql + " WHERE t.CashFundPositionId = @p0", record => new ts_DataCashFundPosition(connection, record), cashFundPositionId));
        }

        /// <summary>A new position, added to the collection and written by its Save.</summary>
        public ts_DataCashFundPosition GetNew()
        {
            ts_DataCashFundPosition position = new ts_DataCashFundPosition(m_connection);
            Add(position);
            return position;
        }
    }
}
