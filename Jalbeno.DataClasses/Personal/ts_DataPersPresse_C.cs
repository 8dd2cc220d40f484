/*
 * Loads the press settings matching a PersPresseFilter, ordered by PNr. The InWeb flag is the only
 * filter setting that adds a condition.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The press settings a filter selects.</summary>
    public partial class ts_DataPersPresse_C : List<ts_DataPersPresse>
    {
        public ts_DataPersPresse_C(TsDBA connection, PersPresseFilter filter)
        {
            SqlWhere where = new SqlWhere();
            // Rows whose InWeb is any nonzero value pass. Without the flag, all rows are loaded.
            if (filter.InWeb)
            {
                where.Add("t.InWeb <> {0}", 0);
            }
            // Sorted by PNr.
            AddRange(connection.Load(ts_DataPersPresse.SelectSql + where + " ORDER BY t.PNr", record => new ts_DataPersPresse(connection, record), where.Values));
        }
    }
}
