using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStd_C
    {
        private ts_DataSpielzeit m_season;

        /// <summary>The basic cast of the roles in the season of the role filter they were selected with.</summary>
        public ts_DataBesetzungStdSoli_C LoadBesetzungSoli()
        {
            return this.LoadBesetzungSoli(m_season);
        }

        /// <summary>The roles of the productions owned by the group.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, IEnumerable<ts_DataStueck> productions, ts_DataGroup group)
            : this(connection, new RoleFilter { Productions = productions, Owner = group })
        {
        }

        /// <summary>The roles of the production owned by the group; with inPerformance given only those (not) in the performance.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, ts_DataStueck production, ts_DataGroup group, bool? inPerformance)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().Add("t.Snr = {0}", production == null ? 0 : production.SNr).Add("t.GruppeID = {0}", group == null ? 0 : group.GruppeID);
            if (inPerformance != null)
                where.Add(inPerformance.Value ? "t.StdVst = {0}" : "t.StdVst <> {0}", (int)eInVst.Ja);
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + where + " ORDER BY t.Pos", r => new ts_DataBesetzungStd(connection, r), where.Values));
        }
    }

    /// <summary>What the collective planners load for a set of roles.</summary>
    public static class ts_DataBesetzungStdExtensions
    {
        /// <summary>The basic cast of the roles in the season (entries without season too).</summary>
        public static ts_DataBesetzungStdSoli_C LoadBesetzungSoli(this IEnumerable<ts_DataBesetzungStd> roles, ts_DataSpielzeit season)
        {
            List<ts_DataBesetzungStd> list = roles.ToList();
            return new ts_DataBesetzungStdSoli_C(Global.ts_evt.aktConnection, new BasicCastFilter { Roles = list, Season = season });
        }
    }
}
