/*
 * Assigns the roles of all loaded basic cast entries with one query on the current connection of
 * ts_evt.
 */
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStdSoli_C
    {
        /// <summary>Reads the roles of the entries with one query.</summary>
        public void LoadRoles()
        {
            // Without entries no query is run.
            if (Count == 0)
                return;
            SqlWhere where = new SqlWhere().AddIn("t.Rolleid", this.Select(s => s.RolleID).Distinct());
            var roles = Global.ts_evt.aktConnection.Load(ts_DataBesetzungStd.SelectSql + where, record => new ts_DataBesetzungStd(Global.ts_evt.aktConnection, record), where.Values)
                .ToDictionary(r => r.Rolleid);
            foreach (ts_DataBesetzungStdSoli entry in this)
            {
                ts_DataBesetzungStd role;
                // An entry whose role is not found keeps its current role. Setting a role also
                // takes over the role's Snr.
                if (roles.TryGetValue(entry.RolleID, out role))
                    entry.BesetzungStd = role;
            }
        }
    }
}
