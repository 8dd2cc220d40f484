/*
 * Loads the bonus types of several departments at once, ordered by Sort, and makes new rows bound
 * to the same connection.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The bonus types of departments.</summary>
    public class ts_DataZulagenDienstplanArt_C : List<ts_DataZulagenDienstplanArt>
    {
        private readonly TsDBA m_connection;

        public ts_DataZulagenDienstplanArt_C(TsDBA connection, IEnumerable<int> departmentIds)
        {
            m_connection = connection;
            // The IN list is built with parameters whose values travel in where.Values, matching
            // the placeholders in the where text.
            SqlWhere where = new SqlWhere().AddIn("t.DienstplanArtenID", departmentIds.Cast<object>());
            AddRange(connection.Load(ts_DataZulagenDienstplanArt.SelectSql + where + " ORDER BY t.Sort", r => new ts_DataZulagenDienstplanArt(connection, r), where.Values));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataZulagenDienstplanArt GetNew()
        {
            // The new row is not added to this list; the caller adds it or saves it.
            return new ts_DataZulagenDienstplanArt(m_connection);
        }
    }
}
