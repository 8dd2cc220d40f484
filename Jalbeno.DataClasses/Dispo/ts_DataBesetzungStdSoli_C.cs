using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The basic cast entries a basic cast filter selects, ordered by BesSort.</summary>
    public class ts_DataBesetzungStdSoli_C : List<ts_DataBesetzungStdSoli>
    {
        public ts_DataBesetzungStdSoli_C(TsDBA connection, BasicCastFilter filter)
        {
            SqlWhere where = new SqlWhere();
            if (filter.Seasons != null)
            {
                // Entries without season (SpzNr 0) hold for every season.
                where.AddRaw("t.SpzNr = 0 OR t.SpzNr IN " + where.In(filter.Seasons.Select(s => s.SpzNr)));
            }
            if (filter.Productions != null)
            {
                where.AddIn("t.Snr", filter.Productions.Where(p => p != null).Select(p => p.SNr));
            }
            if (filter.Roles != null)
            {
                where.AddIn("t.RolleID", filter.Roles.Select(r => r.Rolleid));
            }
            if (filter.OnlyPublished)
            {
                where.Add("t.RolleID IN (SELECT r.Rolleid FROM BesetzungStd r WHERE r.Publish = {0})", true);
            }
            if (filter.FilterByProductionPublishCast)
            {
                where.Add("t.Snr IN (SELECT s.SNr FROM Stueck s WHERE s.PublishCast = {0})", true);
            }
            AddRange(connection.Load(ts_DataBesetzungStdSoli.SelectSql + where + " ORDER BY t.BesSort", record => new ts_DataBesetzungStdSoli(connection, record), where.Values));
        }

        /// <summary>The basic cast of a production in a season.</summary>
        public ts_DataBesetzungStdSoli_C(TsDBA connection, ts_DataStueck play, ts_DataSpielzeit season)
            : this(connection, new BasicCastFilter { Productions = new[] { play }, Seasons = new[] { season } })
        {
        }
    }
}
