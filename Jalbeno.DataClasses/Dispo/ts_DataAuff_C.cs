using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The activities an activity filter selects, ordered by date and start time.</summary>
    public partial class ts_DataAuff_C : List<ts_DataAuff>
    {
        private readonly TsDBA m_connection;
        private readonly ActivityFilter m_filter;
        private List<ts_DataBesetzung> m_castReport;
        private Tuple<bool, bool> m_castReportArguments;

        public ts_DataAuff_C(TsDBA connection, ActivityFilter filter)
        {
            m_connection = connection;
            m_filter = filter;
            SqlWhere where = new SqlWhere().Add("t.Datum >= {0} AND t.Datum < {1}", filter.Period.Start.Date, ts_DataClass.DayAfter(filter.Period.End));
            if (filter.BaseCategorys != ts_DataAuffTyp_C.ts_BaseCategorys.All)
            {
                where.AddIn("t.AuffTNr", new ts_DataAuffTyp_C(connection).Where(c => (c.BaseCategory & filter.BaseCategorys) != 0).Select(c => c.AuffTNr));
            }
            if (filter.OnlyRoomReservations)
            {
                where.AddIn("t.AuffTNr", new ts_DataAuffTyp_C(connection).Where(c => (c.BaseCategory & ts_DataAuffTyp_C.ts_BaseCategorys.Reservation) != 0).Select(c => c.AuffTNr));
            }
            if (filter.Categories != null)
            {
                where.AddIn("t.AuffTNr", filter.Categories.Select(c => c.AuffTNr));
            }
            if (!filter.WithCanceled)
            {
                where.Add("t.Status <> {0}", (int)ts_AuffStatus.Abgesagt);
            }
            if (!filter.WithLocked)
            {
                where.Add("t.Gesperrt = {0}", 0);
            }
            if (filter.Status != null)
            {
                where.AddIn("t.Status", filter.Status.Select(s => (int)s));
            }
            if (filter.Stages != null)
            {
                where.AddIn("t.ZrNr", filter.Stages.Select(s => s.Nr));
            }
            if (filter.OwnerGroups != null)
            {
                where.AddIn("t.GruppeID", filter.OwnerGroups.Select(g => g.GruppeID));
            }
            if (!filter.WithNoPresseText)
            {
                where.Add("t.AuffNr IN (SELECT p.AuffNr FROM Pressetext p WHERE p.NotInPress = {0})", false);
            }
            if (filter.FilterByPublishInSale)
            {
                where.Add("t.AuffNr IN (SELECT d.AuffNr FROM AuffDetails d WHERE d.PublishVK = {0})", true);
            }
            if (filter.FilterByPublishInWeb)
            {
                where.Add("t.AuffNr IN (SELECT d.AuffNr FROM AuffDetails d WHERE d.PublishWeb = {0})", true);
            }
            if (filter.FilterByProductionPublishInWeb)
            {
                where.Add("t.Snr IN (SELECT s.SNr FROM Stueck s WHERE s.WebPublish = {0})", true);
            }
            if (filter.Production != null)
            {
                where.Add("t.Snr = {0}", filter.Production.SNr);
            }
            if (filter.Productions != null)
            {
                where.AddIn("t.Snr", filter.Productions.Select(p => p.SNr));
            }
            if (filter.WithSubActivities)
            {
                where.AddIn("t.ParentAuffNr", (filter.ParentActivities ?? Enumerable.Empty<ts_DataAuff>()).Select(a => a.AuffNr));
            }
            else
            {
                where.AddRaw("t.ParentAuffNr IS NULL");
            }
            AddPersoConditions(where, filter);
            Load(where);
        }

        /// <summary>The activity with the number (none when there is no such row); used by the session cache.</summary>
        public ts_DataAuff_C(TsDBA connection, int auffNr)
        {
            m_connection = connection;
            Load(new SqlWhere().Add("t.AuffNr = {0}", auffNr));
        }

        /// <summary>A new activity on the stage starting at the start, written by its Save.</summary>
        public ts_DataAuff GetNew(DateTime start, ts_DataBuehne stage)
        {
            return new ts_DataAuff(m_connection, start, stage);
        }

        /// <summary>
        /// The activities of a period that also meet the given SQL condition on the columns of the table
        /// Auff (as built by the flex export from a distribution list).
        /// </summary>
        public ts_DataAuff_C(TsDBA connection, Zeitraum period, string sqlFilter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().Add("t.Datum >= {0} AND t.Datum < {1}", period.Start.Date, ts_DataClass.DayAfter(period.End));
            if (!string.IsNullOrEmpty(sqlFilter))
            {
                where.AddRaw(sqlFilter);
            }
            Load(where);
        }

        private void Load(SqlWhere where)
        {
            AddRange(m_connection.Load(ts_DataAuff.SelectSql + where + " ORDER BY t.Datum, t.VonZeit", record => new ts_DataAuff(m_connection, record), where.Values));
        }

        /// <summary>Loads the season subscriptions of all activities.</summary>
        public void LoadAbo()
        {
            foreach (ts_DataAuff activity in this)
            {
                activity.LoadSubscriptions();
            }
        }

        /// <summary>Loads the sale and publishing details of all activities.</summary>
        public void LoadAuffDetails()
        {
            foreach (ts_DataAuff activity in this)
            {
                activity.LoadDetails();
            }
        }

        /// <summary>Loads the press texts of all activities and returns those there are.</summary>
        public List<ts_DataPressetext> LoadPressetext()
        {
            return this.Select(a => a.Pressetext).Where(p => p != null).ToList();
        }

        /// <summary>
        /// Loads the productions of the activities with one query, so that activities of one production
        /// share its object, and returns them all; isPublished loads their publishing details
        /// (StueckeDetails) along.
        /// </summary>
        public ts_DataStueck_C LoadStuecke(bool isPublished = false)
        {
            SqlWhere where = new SqlWhere().AddIn("t.SNr", this.Select(a => a.Snr).Distinct());
            ts_DataStueck_C productions = new ts_DataStueck_C(m_connection.Load(ts_DataStueck.SelectSql + where + " ORDER BY t.Originaltitel",
                record => new ts_DataStueck(m_connection, record), where.Values));
            Dictionary<int, ts_DataStueck> bySnr = productions.ToDictionary(p => p.SNr);
            foreach (ts_DataAuff activity in this)
            {
                ts_DataStueck production;
                activity.Stueck = bySnr.TryGetValue(activity.Snr, out production) ? production : null;
            }
            if (isPublished)
            {
                productions.LoadStueckeDetails();
            }
            return productions;
        }

        /// <summary>Loads the cast report of the activities (see <see cref="GetBesetzungRapport"/>).</summary>
        public void LoadBesetzungRapport(bool includeAltPositions = true, bool withListynummer = false)
        {
            m_castReport = ReadCastReport(includeAltPositions, withListynummer);
            m_castReportArguments = Tuple.Create(includeAltPositions, withListynummer);
        }

        /// <summary>
        /// The cast entries of all activities with their persons, ordered by activity and position;
        /// alternative (cover) entries only with includeAltPositions. With withListynummer, or under an
        /// activity filter that filters casts by the production's cast publishing, only entries of
        /// productions that publish their cast (Stueck.PublishCast). A report loaded before with the same
        /// arguments is returned as it is.
        /// </summary>
        public List<ts_DataBesetzung> GetBesetzungRapport(bool includeAltPositions = true, bool withListynummer = false)
        {
            if (m_castReport == null || !m_castReportArguments.Equals(Tuple.Create(includeAltPositions, withListynummer)))
            {
                LoadBesetzungRapport(includeAltPositions, withListynummer);
            }
            return m_castReport;
        }

        private List<ts_DataBesetzung> ReadCastReport(bool includeAltPositions, bool withListynummer)
        {
            List<ts_DataBesetzung> casts = new ts_DataBesetzung_C(m_connection, new CastPrintFilter { Activities = this, WithCover = includeAltPositions }).ToList();
            if (withListynummer || (m_filter != null && m_filter.FilterCastByProductionPublishCast))
            {
                HashSet<int> published = new HashSet<int>(m_connection.Load("SELECT s.SNr FROM Stueck s WHERE s.PublishCast = @p0", record => Convert.ToInt32(record.GetValue(0)), true));
                Dictionary<int, int> productionOf = this.ToDictionary(a => a.AuffNr, a => a.Snr);
                casts = casts.Where(c => published.Contains(productionOf[c.AuffNr])).ToList();
            }
            ts_DataPersonal_C.LoadIntoCache(m_connection, casts.Select(c => c.PersNr));
            return casts;
        }

        /// <summary>The basic cast entries of the activities' productions in a season.</summary>
        public ts_DataBesetzungStdSoli_C GetBesetzungStd(ts_DataSpielzeit season)
        {
            return new ts_DataBesetzungStdSoli_C(m_connection, new BasicCastFilter
            {
                Seasons = new[] { season },
                Productions = this.Where(a => a.Stueck != null).Select(a => a.Stueck).Distinct()
            });
        }

        /// <summary>The distinct stages of the activities.</summary>
        public ts_DataBuehne_C GetBuehnen()
        {
            return new ts_DataBuehne_C(this.Where(a => a.Buehne != null).Select(a => a.Buehne).Distinct());
        }
    }
}
