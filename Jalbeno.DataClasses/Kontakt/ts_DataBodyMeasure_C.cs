/*
 * Loads all body measures ordered by Name. GetNew makes a row bound to the same connection, not
 * added to the list.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses
{
    /// <summary>The body measures, by name.</summary>
    public class ts_DataBodyMeasure_C : List<ts_DataBodyMeasure>
    {
        private readonly TsDBA m_connection;

        public ts_DataBodyMeasure_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataBodyMeasure.SelectSql + " ORDER BY t.Name", r => new ts_DataBodyMeasure(connection, r)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataBodyMeasure GetNew()
        {
            return new ts_DataBodyMeasure(m_connection);
        }
    }
}
