/*
 * Loads the calendar view layouts ordered by name, each built from one row of the layout select,
 * optionally only the active ones.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo.Layout
{
    /// <summary>The layouts of the calendar view, all or only the active ones, by name.</summary>
    public class ts_DataDispoLayout_C : List<ts_DataDispoLayout>
    {
        /// <summary>
        /// Loads the active and the inactive layouts alike.
        /// </summary>
        public ts_DataDispoLayout_C(TsDBA connection)
            : this(connection, false)
        {
        }

        public ts_DataDispoLayout_C(TsDBA connection, bool activeOnly)
        {
            SqlWhere where = new SqlWhere();
            if (activeOnly)
            {
                where.Add("t.Aktiv = {0}", true);
            }
            // The where clause's values are passed as the parameters its conditions refer to.
            AddRange(connection.Load(ts_DataDispoLayout.SelectSql + where + " ORDER BY t.Name", record => new ts_DataDispoLayout(connection, record), where.Values));
        }
    }
}
