/*
 * Builds the list of productions from a ProductionFilter by adding one SQL condition per set
 * filter field, and loads them in a single query ordered by title. The other constructors take one
 * production number or an existing set. LoadRoles and LoadStueckeDetails then pull related rows
 * production by production, one query each on first use.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The productions a production filter selects, ordered by title.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataStueck_C")]
    public partial class ts_DataStueck_C : List<ts_DataStueck>
    {
        public ts_DataStueck_C(TsDBA connection, ProductionFilter filter)
        {
            // Conditions collect in where together with their parameter values; a field left unset
            // adds nothing.
            SqlWhere where = new SqlWhere();
            if (!filter.WithInactive)
            {
                where.Add("t.Aktiv = {0}", true);
            }
            if (filter.FilterByPublishInWeb)
            {
                where.Add("t.WebPublish = {0}", true);
            }
            // Rows with SNr 0 or below are kept when either WithJoker or WithEmpty is set.
            if (!filter.WithJoker && !filter.WithEmpty)
            {
                where.Add("t.SNr > {0}", 0);
            }
            // The period's start is cut to its date, and the end bound is DayAfter of the end
            // compared with a strict <, so activities on the last day of the period still count.
            if (filter.Period != null)
            {
                // Productions with an activity in the period.
                where.Add("t.SNr IN (SELECT a.Snr FROM Auff a WHERE a.Datum >= {0} AND a.Datum < {1})", filter.Period.Value.Start.Date, ts_DataClass.DayAfter(filter.Period.Value.End));
            }
            if (filter.CastedPersons != null)
            {
                // Null persons are skipped. The text from where.In is spliced into the subquery,
                // and with a period set the same date bounds as above apply to the casting.
                string persons = where.In(filter.CastedPersons.Where(p => p != null).Select(p => (object)p.PersNr));
                if (filter.Period == null)
                    where.AddRaw("t.SNr IN (SELECT a.Snr FROM Auff a JOIN Besetzung b ON b.AuffNr = a.AuffNr WHERE b.PersNr IN " + persons + ")");
                else
                    where.Add("t.SNr IN (SELECT a.Snr FROM Auff a JOIN Besetzung b ON b.AuffNr = a.AuffNr WHERE b.PersNr IN " + persons + " AND a.Datum >= {0} AND a.Datum < {1})", filter.Period.Value.Start.Date, ts_DataClass.DayAfter(filter.Period.Value.End));
            }
            // Genres are matched by their Value against TypID.
            if (filter.Genre != null)
            {
                where.AddIn("t.TypID", filter.Genre.Select(g => g.Value));
            }
            if (filter.Seasons != null)
            {
                string seasons = where.In(filter.Seasons.Select(s => (object)s.SpzNr));
                // With NoRehearsalSeason, a link counts only when its season is not flagged
                // IsRehearsalSeason, so a production tied only to rehearsal seasons drops out.
                if (filter.NoRehearsalSeason)
                {
                    where.Add("t.SNr IN (SELECT s.ProductionId FROM StueckeSpielzeit s JOIN Spielzeit z ON z.SpzNr = s.SeasonId WHERE s.SeasonId IN " + seasons + " AND z.IsRehearsalSeason = {0})", false);
                }
                else
                {
                    where.AddRaw("t.SNr IN (SELECT s.ProductionId FROM StueckeSpielzeit s WHERE s.SeasonId IN " + seasons + ")");
                }
            }
            // All conditions end up in one statement, with where.Values as their parameters.
            AddRange(connection.Load(ts_DataStueck.SelectSql + where + " ORDER BY t.Originaltitel", record => new ts_DataStueck(connection, record), where.Values));
        }

        /// <summary>The production with the number (none when there is no such row); used by the session cache.</summary>
        public ts_DataStueck_C(TsDBA connection, int snr)
        {
            AddRange(connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataStueck(connection, record), snr));
        }

        /// <summary>The production that holds the soloists' rehearsals (global setting Dispo/SoliRehearsalProduction), null when none is set.</summary>
        public static ts_DataStueck GetSoliRehearsalProduction()
        {
            // A setting of 0, which is also the default, means none is set.
            int snr = ts_DataSetting_C.GetGlobalSetting("Dispo", "SoliRehearsalProduction", 0);
            // Fetched by primary key through the data cache, not by a query here.
            return snr == 0 ? null : Global.ts_evt.DataCache.GetDataByPK<ts_DataStueck_C, ts_DataStueck>(snr);
        }

        internal ts_DataStueck_C(IEnumerable<ts_DataStueck> productions)
        {
            AddRange(productions);
        }

        /// <summary>The roles of the productions owned by the groups (null: all roles), ordered by production and position.</summary>
        public IEnumerable<ts_DataBesetzungStd> LoadRoles(IEnumerable<ts_DataGroup> groups)
        {
            // A null groups means no group filter, while an empty groups list yields no roles.
            HashSet<int> groupIds = groups == null ? null : new HashSet<int>(groups.Select(g => g.GruppeID));
            // The result follows this list's order and then each production's Pos; each
            // production's Roles runs its own query the first time it is read.
            return this.SelectMany(p => p.Roles).Where(r => groupIds == null || groupIds.Contains(r.GruppeID)).ToList();
        }

        public void LoadStueckeDetails()
        {
            // Runs one details query per production, so later reads of StueckeDetails need no
            // further query.
            ForEach(p => p.LoadDetails());
        }
    }
}
