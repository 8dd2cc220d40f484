/*
 * Loads every note resource type at construction, sorted by name in the query, so the list keeps
 * that order.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>All note resource types, by name.</summary>
    public class ts_DataNoteResourceType_C : List<ts_DataNoteResourceType>
    {
        public ts_DataNoteResourceType_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataNoteResourceType.SelectSql + " ORDER BY t.Name", record => new ts_DataNoteResourceType(connection, record)));
        }
    }
}
