/*
 * Loads all print layouts of the duty roster, sorted by name, each bound to the connection it was
 * read with.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The print layouts of the duty roster.</summary>
    public class ts_DataDPLayout_C : List<ts_DataDPLayout>
    {
        public ts_DataDPLayout_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataDPLayout.SelectSql + " ORDER BY t.Name", record => new ts_DataDPLayout(connection, record)));
        }
    }
}
