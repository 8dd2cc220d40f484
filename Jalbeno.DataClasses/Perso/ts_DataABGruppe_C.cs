using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The work groups.</summary>
    public class ts_DataABGruppe_C : List<ts_DataABGruppe>
    {
        public ts_DataABGruppe_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataABGruppe.SelectSql + " ORDER BY t.GroupPos, t.Name", record => new ts_DataABGruppe(connection, record)));
        }

        public ts_DataABGruppe_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataABGruppe.SelectSql + " WHERE t.ABGruppeID = @p0", record => new ts_DataABGruppe(connection, record), primaryKey));
        }
    }
}
