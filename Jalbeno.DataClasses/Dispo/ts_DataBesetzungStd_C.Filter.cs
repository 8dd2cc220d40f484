/*
 * Loads the roles a RoleFilter selects with one query, ordered by production and then position.
 * Each filter field that is set adds one condition. The filter's season is not queried but kept in
 * m_season.
 */
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStd_C
    {
        /// <summary>The roles the filter selects, by production and position.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, RoleFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (filter.Productions != null)
                where.AddIn("t.Snr", filter.Productions.Where(p => p != null).Select(p => p.SNr));
            if (filter.Modul != null)
                where.Add("t.GruppeID IN (SELECT g.GruppeID FROM ModuleGroup g WHERE g.Modul = {0})", (int)filter.Modul.Value);
            // The season does not become part of the query.
            m_season = filter.Season;
            if (filter.Production != null)
                where.Add("t.Snr = {0}", filter.Production.SNr);
            if (filter.Owner != null)
                where.Add("t.GruppeID = {0}", filter.Owner.GruppeID);
            if (filter.RoleType != null)
                where.AddIn("t.RolleLtgID", filter.RoleType.Where(r => r != null).Select(r => r.RollenLtgID));
            if (filter.Owners != null)
                where.AddIn("t.GruppeID", filter.Owners.Where(g => g != null).Select(g => g.GruppeID));
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + where + " ORDER BY t.Snr, t.Pos", record => new ts_DataBesetzungStd(connection, record), where.Values));
        }
    }
}
