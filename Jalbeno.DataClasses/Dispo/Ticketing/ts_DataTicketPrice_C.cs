/*
 * Loads ticket prices into the list with one query ordered by TicketPriceId. With activeOnly, only
 * rows whose IsInactive is false are loaded.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo.Ticketing
{
    /// <summary>All rows, or only the active ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataTicketPrice_C")]
    public class ts_DataTicketPrice_C : List<ts_DataTicketPrice>
    {
        public ts_DataTicketPrice_C(TsDBA connection, bool activeOnly)
        {
            SqlWhere where = new SqlWhere();
            if (activeOnly)
            {
                where.Add("t.IsInactive = {0}", false);
            }
            AddRange(connection.Load(ts_DataTicketPrice.SelectSql + where + " ORDER BY t.TicketPriceId", record => new ts_DataTicketPrice(connection, record), where.Values));
        }
    }
}
