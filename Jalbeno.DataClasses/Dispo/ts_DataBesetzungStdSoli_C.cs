/*
 * Loads basic cast entries with one query, ordered by BesSort; the WHERE clause gets one condition
 * for each filter field that is set. A single field and its plural form (Season/Seasons,
 * Production/Productions, OwnerGroup/OwnerGroups) can be set together, and each adds its own
 * condition. The second constructor covers the common case of one production in one season,
 * expressed as a filter.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The basic cast entries a basic cast filter selects, ordered by BesSort.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataBesetzungStdSoli_C")]
    public partial class ts_DataBesetzungStdSoli_C : List<ts_DataBesetzungStdSoli>
    {
        public ts_DataBesetzungStdSoli_C(TsDBA connection, BasicCastFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (filter.Seasons != null)
            {
                // Entries without season (SpzNr 0) hold for every season.
                where.AddRaw("t.SpzNr = 0 OR t.SpzNr IN " + where.In(filter.Seasons.Select(s => s.SpzNr)));
            }
            // As with Seasons, an entry without a season is kept.
            if (filter.Season != null)
            {
                where.Add("t.SpzNr = 0 OR t.SpzNr = {0}", filter.Season.SpzNr);
            }
            if (filter.Productions != null)
            {
                where.AddIn("t.Snr", filter.Productions.Where(p => p != null).Select(p => p.SNr));
            }
            if (filter.Production != null)
            {
                where.Add("t.Snr = {0}", filter.Production.SNr);
            }
            // Person takes precedence over Persons; with neither set, no person condition is
            // added.
            List<ts_DataPersonal> persons = filter.Person != null ? new List<ts_DataPersonal> { filter.Person } : filter.Persons == null ? null : filter.Persons.ToList();
            if (persons != null)
            {
                // The same id list is reused for each slot column.
                string ids = where.In(persons.Select(p => p.PersNr));
                where.AddRaw(string.Format(filter.OnlyFirstCast ? "t.PersNr1 IN {0}" : "t.PersNr1 IN {0} OR t.PersNr2 IN {0} OR t.PersNr3 IN {0} OR t.PersNr4 IN {0}", ids));
            }
            if (filter.OnlyFirstCast)
            {
                where.Add("t.PersNr1 <> {0}", 0);
            }
            if (filter.OwnerGroup != null)
            {
                where.Add("t.RolleID IN (SELECT r.Rolleid FROM BesetzungStd r WHERE r.GruppeID = {0})", filter.OwnerGroup.GruppeID);
            }
            if (filter.OwnerGroups != null)
            {
                where.AddRaw("t.RolleID IN (SELECT r.Rolleid FROM BesetzungStd r WHERE r.GruppeID IN " + where.In(filter.OwnerGroups.Select(g => g.GruppeID)) + ")");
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
            // All conditions must be in place at this point; their values are bound as parameters
            // from where.Values.
            AddRange(connection.Load(ts_DataBesetzungStdSoli.SelectSql + where + " ORDER BY t.BesSort", record => new ts_DataBesetzungStdSoli(connection, record), where.Values));
        }

        /// <summary>The basic cast of a production in a season.</summary>
        public ts_DataBesetzungStdSoli_C(TsDBA connection, ts_DataStueck play, ts_DataSpielzeit season)
            : this(connection, new BasicCastFilter { Productions = new[] { play }, Seasons = new[] { season } })
        {
        }
    }
}
