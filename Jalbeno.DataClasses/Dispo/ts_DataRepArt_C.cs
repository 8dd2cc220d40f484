/*
 * Loads every repertoire kind at construction, sorted by name in the query, so the list keeps that
 * order.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The qualifications (repertoire kinds), by name.</summary>
    public class ts_DataRepArt_C : List<ts_DataRepArt>
    {
        public ts_DataRepArt_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataRepArt.SelectSql + " ORDER BY t.Name", record => new ts_DataRepArt(connection, record)));
        }
    }
}
