/*
 * Loads work groups into a list. Each constructor runs one query, made of the shared select text
 * of ts_DataABGruppe plus its own filter and order, and wraps every record in a row object bound
 * to the same connection. The list is filled once in the constructor and is not refreshed
 * afterwards.
 */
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

        /// <summary>The work groups of the work areas of the department.</summary>
        public ts_DataABGruppe_C(TsDBA connection, ts_DataDienstplanArten department)
        {
            // Only groups that at least one work area of the department points to are loaded.
            // Because the filter is a subquery, a group used by several areas still appears only
            // once.
            AddRange(connection.Load(ts_DataABGruppe.SelectSql + " WHERE t.ABGruppeID IN (SELECT ab.ABGruppeID FROM AB ab WHERE ab.DienstplanArtenId = @p0) ORDER BY t.GroupPos", record => new ts_DataABGruppe(connection, record), department.DienstplanArtenID));
        }

        /// <summary>The work group of the work area (none when it has none).</summary>
        public ts_DataABGruppe_C(TsDBA connection, ts_DataArbeitsbereich workArea)
        {
            // A missing work area, or one without a group, leaves the list empty without running a
            // query.
            if (workArea != null && workArea.ABGruppeID != null)
                AddRange(connection.Load(ts_DataABGruppe.SelectSql + " WHERE t.ABGruppeID = @p0", record => new ts_DataABGruppe(connection, record), workArea.ABGruppeID.Value));
        }

        /// <summary>
        /// Holds at most one group, and a key that matches no row leaves the list empty.
        /// </summary>
        public ts_DataABGruppe_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataABGruppe.SelectSql + " WHERE t.ABGruppeID = @p0", record => new ts_DataABGruppe(connection, record), primaryKey));
        }
    }
}
