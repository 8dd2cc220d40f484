/*
 * Fills itself with branch rows at construction, sorted by name. The one-argument constructor
 * forwards true, so archived branches are kept.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The branches, with or without the archived ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataSparte_C")]
    public class ts_DataSparte_C : List<ts_DataSparte>
    {
        public ts_DataSparte_C(TsDBA connection)
            : this(connection, true)
        {
        }

        public ts_DataSparte_C(TsDBA connection, bool showArchived)
        {
            SqlWhere where = new SqlWhere();
            if (!showArchived)
            {
                where.Add("t.Archiv = {0}", false);
            }
            // The ORDER BY is appended after the filter so that it follows any WHERE condition the
            // filter adds.
            AddRange(connection.Load(ts_DataSparte.SelectSql + where + " ORDER BY t.Name", record => new ts_DataSparte(connection, record), where.Values));
        }
    }
}
