/*
 * Loads every Feiertag row ordered by Datum. This order decides which row wins when the holiday
 * cache finds several rows for the same day. GetNew makes a row that is not added to the list.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>The holidays and school holidays, by day.</summary>
    public class ts_DataFeiertag_C : List<ts_DataFeiertag>
    {
        private readonly TsDBA m_connection;

        public ts_DataFeiertag_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataFeiertag.SelectSql + " ORDER BY t.Datum", r => new ts_DataFeiertag(connection, r)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataFeiertag GetNew()
        {
            return new ts_DataFeiertag(m_connection);
        }
    }
}
