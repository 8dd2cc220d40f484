using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStd_C
    {
        /// <summary>The roles of the production, of the owner groups of the module when one is given (production team too unless onlyInPerformance), by position.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, ts_DataStueck production, ts_Module? module, bool onlyInPerformance)
        {
            SqlWhere where = new SqlWhere().Add("t.Snr = {0}", production == null ? 0 : production.SNr);
            if (module != null && module.Value != ts_Module.Null)
                where.Add("t.GruppeID IN (SELECT g.GruppeID FROM ModuleGroup g WHERE (g.Modul & {0}) <> 0)", (int)module.Value);
            if (onlyInPerformance)
                where.Add("t.StdVst = {0}", (int)eInVst.Ja);
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + where + " ORDER BY t.Pos", r => new ts_DataBesetzungStd(connection, r), where.Values));
        }
    }
}
