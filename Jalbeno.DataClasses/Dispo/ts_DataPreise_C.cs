/*
 * Fills itself with price categories ordered by PreisNr: either all of them, or only those whose
 * validity overlaps a period.
 */
using System;
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The price categories valid on some day of a period.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataPreise_C")]
    public class ts_DataPreise_C : List<ts_DataPreise>
    {
        /// <summary>All price categories (the cache's collection).</summary>
        public ts_DataPreise_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataPreise.SelectSql + " ORDER BY t.PreisNr", record => new ts_DataPreise(connection, record)));
        }

        public ts_DataPreise_C(TsDBA connection, DateTime start, DateTime end)
        {
            // A null GueltigAb or GueltigBis counts as open. A category is kept when it starts no
            // later than end (@p1) and ends no earlier than start (@p0).
            AddRange(connection.Load(ts_DataPreise.SelectSql + " WHERE (t.GueltigAb IS NULL OR t.GueltigAb <= @p1) AND (t.GueltigBis IS NULL OR t.GueltigBis >= @p0) ORDER BY t.PreisNr", record => new ts_DataPreise(connection, record), start, end));
        }
    }
}
