using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The roles of productions, ordered by production and position.</summary>
    public class ts_DataBesetzungStd_C : List<ts_DataBesetzungStd>
    {
        /// <summary>The roles of the productions owned by groups of the module.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, ts_Module module, IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataABGruppe> workGroups, IEnumerable<ts_DataCountDown> countDowns)
        {
            SqlWhere where = new SqlWhere().AddIn("t.Snr", productions.Select(p => p.SNr));
            where.Add("t.GruppeID IN (SELECT g.GruppeID FROM ModuleGroup g WHERE g.Modul = {0})", (int)module);
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + where + " ORDER BY t.Snr, t.Pos", record => new ts_DataBesetzungStd(connection, record), where.Values));
        }

        /// <summary>The roles of the production owned by the group.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, ts_DataStueck production, ts_DataGroup group)
        {
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Snr = @p0 AND t.GruppeID = @p1 ORDER BY t.Pos", record => new ts_DataBesetzungStd(connection, record), production.SNr, group == null ? 0 : group.GruppeID));
        }
    }
}
