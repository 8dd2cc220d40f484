/*
 * Loads departments, sorted by name, each bound to the connection it was read with. The list holds
 * all departments, the one with a given key, or those of a module, optionally narrowed to the
 * current user's groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The departments of the duty roster, by name: all, those of a module (and of the user's groups), or the one with a key.</summary>
    public class ts_DataDienstplanArten_C : List<ts_DataDienstplanArten>
    {
        public ts_DataDienstplanArten_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataDienstplanArten.SelectSql + " ORDER BY t.Name", record => new ts_DataDienstplanArten(connection, record)));
        }

        public ts_DataDienstplanArten_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataDienstplanArten.SelectSql + " WHERE t.DienstplanArtenId = @p0", record => new ts_DataDienstplanArten(connection, record), primaryKey));
        }

        public ts_DataDienstplanArten_C(TsDBA connection, bool onlyOfCurrentUser, ts_Module module)
        {
            // Keeps only departments whose group is assigned to the module in ModuleGroup.
            SqlWhere where = new SqlWhere().Add("t.GruppeID IN (SELECT g.GruppeID FROM ModuleGroup g WHERE g.Modul = {0})", (int)module);
            // Without a security context the user filter is skipped, so every department of the
            // module is returned.
            if (onlyOfCurrentUser && ts_evt.Security != null)
                where.AddIn("t.GruppeID", ts_evt.Security.User.UserGroups.Select(g => (object)g.GruppeID));
            // The SqlWhere supplies both the condition text, through concatenation, and the
            // matching parameter values.
            AddRange(connection.Load(ts_DataDienstplanArten.SelectSql + where + " ORDER BY t.Name", r => new ts_DataDienstplanArten(connection, r), where.Values));
        }
    }
}
