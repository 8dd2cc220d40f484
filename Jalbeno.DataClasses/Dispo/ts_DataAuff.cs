/*
 * Represents one activity row of Auff and the data that hangs off it. The constructor reads 21
 * columns by position in SelectSql's order and then records the budget values. Related data comes
 * by three routes: the basic-data cache (type, cost unit), a query on every read (price category),
 * or a query run once and kept in a field. For those kept fields, a Loaded flag lets a missing row
 * stay cached as null. GetProductionNo numbers a performance with a COUNT query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Auff: an activity (performance, rehearsal, ...) on a stage; its type, production, stage, details, press text, subscriptions and cast load on first use or for the whole collection.</summary>
    [DataClass("Activities")]
    public partial class ts_DataAuff : ts_DataClass
    {
        /// <summary>
        /// The constructor reads indexes 0 to 20 in this order. LastModified and UserModified come
        /// last and are not read there.
        /// </summary>
        internal const string SelectSql = "SELECT t.AuffNr, t.Datum, t.VonZeit, t.BisZeit, t.AuffTNr, t.katNr, t.Snr, t.ZrNr, t.Status, t.Gesperrt, t.KeinDruck, t.Bemerkung, t.AlternativeTitle, t.VonZeitDrucken, t.BisZeitDrucken, t.PreisNr, t.CostUnitId, t.ParentAuffNr, t.GruppeID, t.IsTimeSpan, t.SpecialPlaces, t.LastModified, t.UserModified FROM Auff t";

        internal ts_DataAuff(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AuffNr = Field<int>(record, 0);
            Datum = Field<DateTime>(record, 1);
            VonZeit = Field<DateTime>(record, 2);
            BisZeit = Field<DateTime>(record, 3);
            AuffTNr = Field<int>(record, 4);
            katNr = Field<int>(record, 5);
            Snr = Field<int>(record, 6);
            ZrNr = Field<int>(record, 7);
            StatusID = Field<int>(record, 8);
            Gesperrt = Field<bool>(record, 9);
            KeinDruck = Field<bool>(record, 10);
            BemerkungOnly = Field<string>(record, 11);
            AlternativeTitle = Field<string>(record, 12);
            VonZeitDrucken = Field<bool>(record, 13);
            BisZeitDrucken = Field<bool>(record, 14);
            PreisNr = Field<int?>(record, 15);
            CostUnitId = Field<int?>(record, 16);
            ParentAuffNr = Field<int?>(record, 17);
            GruppeID = Field<int>(record, 18);
            IsTimeSpan = Field<bool>(record, 19);
            SpecialPlaces = Field<int?>(record, 20);
            // This runs after every field is set, so it sees the values as loaded.
            m_storedBudgetValues = BudgetValues();
        }

        public override int Value
        {
            get { return AuffNr; }
        }

        [Berichtsausgabe("Activity no.")]
        [TableRelation(typeof(ts_DataPressetext), "Activity no.", "Activity no.")]
        [TableRelation(typeof(ts_DataBesetzung), "Activity no.", "Activity no.")]
        [TableRelation(typeof(ts_DataAbo_Auff), "Activity no.", "Activity no.")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ts_DataAuff_AuffNr", ResourceType = typeof(Properties.Resources))]
        public int AuffNr { get; private set; }

        [Berichtsausgabe("Date")]
        public DateTime Datum { get; private set; }

        public DateTime VonZeit { get; set; }

        public DateTime BisZeit { get; set; }

        [Berichtsausgabe("Activity type no.")]
        public int AuffTNr { get; set; }

        internal int katNr { get; private set; }

        [Berichtsausgabe("Production no.")]
        public int Snr { get; private set; }

        [Berichtsausgabe("Stage no.")]
        public int ZrNr { get; set; }

        [Berichtsausgabe("Planning state")]
        public int StatusID { get; private set; }

        internal bool Gesperrt { get; private set; }

        internal bool KeinDruck { get; private set; }

        /// <summary>The note of the activity alone.</summary>
        public string BemerkungOnly { get; set; }

        [Berichtsausgabe("Alternative title")]
        public string AlternativeTitle { get; private set; }

        public bool VonZeitDrucken { get; private set; }

        public bool BisZeitDrucken { get; private set; }

        [Berichtsausgabe("Price category no.")]
        public int? PreisNr { get; set; }

        internal int? CostUnitId { get; private set; }

        internal int? ParentAuffNr { get; private set; }

        internal int GruppeID { get; private set; }

        /// <summary>
        /// The Loaded flags mark a lookup as done even when it found nothing, so a missing
        /// production, stage, details row or press text is not queried again. m_parent,
        /// m_subscriptions and m_scenes use ?? instead and keep only found values.
        /// </summary>
        private ts_DataStueck m_stueck;
        private bool m_stueckLoaded;
        private ts_DataBuehne m_buehne;
        private bool m_buehneLoaded;
        private ts_DataAuffDetails m_details;
        private bool m_detailsLoaded;
        private ts_DataPressetext m_pressetext;
        private bool m_pressetextLoaded;
        private ts_DataAuff m_parent;
        private ts_DataAbo_Auff_C m_subscriptions;
        private ActivityScenes m_scenes;

        public ts_AuffStatus Status
        {
            // The stored number is cast straight to the enum, so a number with no named member
            // still casts.
            get { return (ts_AuffStatus)StatusID; }
        }

        /// <summary>The start: the date with the time of VonZeit.</summary>
        [Berichtsausgabe("Start")]
        public DateTime Start
        {
            // Only Datum's day and VonZeit's time of day count: a VonZeit holding another date at
            // 19:30 still gives Datum's day at 19:30.
            get { return Datum.Date + VonZeit.TimeOfDay; }
            // The setter stores the whole value in VonZeit, date included, but the getter ignores
            // that date.
            set
            {
                Datum = value.Date;
                VonZeit = value;
            }
        }

        [Berichtsausgabe("End")]
        public DateTime End
        {
            // A time span ends at BisZeit with its own date, so it can end on a later day.
            // Otherwise only BisZeit's time counts, on Datum's day.
            get { return IsTimeSpan ? BisZeit : Datum.Date + BisZeit.TimeOfDay; }
            // The value is stored whole; IsTimeSpan in the getter decides which part of it counts.
            set { BisZeit = value; }
        }

        /// <summary>The note, or the title of the production when there is none.</summary>
        [Berichtsausgabe("Title")]
        public string Bemerkung
        {
            // An empty note counts as none. Then the production's original title shows, or empty
            // text when there is no production.
            get { return string.IsNullOrEmpty(BemerkungOnly) ? OriginalTitel : BemerkungOnly; }
        }

        public string OriginalTitel
        {
            // Reading this loads Stueck if it has not been loaded yet.
            get { return Stueck == null ? string.Empty : Stueck.Originaltitel; }
        }

        [TableRelation(typeof(ts_DataAuffTyp), "Activity type no.", "Activity type no.")]
        public ts_DataAuffTyp AuffTyp
        {
            // The type is looked up in the cached basic data on every read, and an unknown AuffTNr
            // gives null.
            get { return ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityCategory).FirstOrDefault(t => t.AuffTNr == AuffTNr); }
            // Assigning null stores 0 as the type number.
            set { AuffTNr = value == null ? 0 : value.AuffTNr; }
        }

        [TableRelation(typeof(ts_DataStueck), "Production no.", "Production no.")]
        public ts_DataStueck Stueck
        {
            get
            {
                // The load goes through the setter, which sets the flag, so a missing production
                // is cached as null and is not queried again.
                if (!m_stueckLoaded)
                {
                    Stueck = Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataStueck(Connection, record), Snr).FirstOrDefault();
                }
                return m_stueck;
            }
            set
            {
                m_stueck = value;
                m_stueckLoaded = true;
                // Assigning null leaves Snr unchanged.
                if (value != null)
                    Snr = value.SNr;
            }
        }

        [TableRelation(typeof(ts_DataBuehne), "Stage no.", "Stage no.")]
        public ts_DataBuehne Buehne
        {
            get
            {
                // The stage is loaded only once, so changing ZrNr later does not reload it.
                // Assigning the stage sets it directly.
                if (!m_buehneLoaded)
                {
                    Buehne = Connection.Load(ts_DataBuehne.SelectSql + " WHERE t.Nr = @p0", record => new ts_DataBuehne(Connection, record), ZrNr).FirstOrDefault();
                }
                return m_buehne;
            }
            internal set
            {
                m_buehne = value;
                m_buehneLoaded = true;
            }
        }

        public ts_DataCostUnit CostUnit
        {
            get { return CostUnitId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.CostUnitId == CostUnitId.Value); }
        }

        /// <summary>The price category of the activity.</summary>
        [TableRelation(typeof(ts_DataPreise), "Price category no.", "Price category no.")]
        public ts_DataPreise EffectivPriceCategory
        {
            // This queries on every read and keeps nothing.
            get { return PreisNr == null ? null : Connection.Load(ts_DataPreise.SelectSql + " WHERE t.PreisNr = @p0", record => new ts_DataPreise(Connection, record), PreisNr.Value).FirstOrDefault(); }
        }

        public ts_DataAuffDetails AuffDetails
        {
            get
            {
                if (!m_detailsLoaded)
                {
                    m_details = Connection.Load(ts_DataAuffDetails.SelectSql + " WHERE t.AuffNr = @p0", record => new ts_DataAuffDetails(Connection, record), AuffNr).FirstOrDefault();
                    // The flag is set even when no details row exists, so a missing row is not
                    // looked up again.
                    m_detailsLoaded = true;
                }
                return m_details;
            }
            set
            {
                m_details = value;
                m_detailsLoaded = true;
                // Assigning details stamps this activity's number on them.
                if (value != null)
                    value.AuffNr = AuffNr;
            }
        }

        public int? ExterneSpielplanID
        {
            // This property and the ones below read through AuffDetails, so the first of them
            // loads the details row. Without a row they give null or false.
            get { return AuffDetails == null ? null : AuffDetails.ExterneSpielplanID; }
        }

        public int? SaleStateId
        {
            get { return AuffDetails == null ? null : AuffDetails.VKStatusID; }
        }

        public bool PublishVK
        {
            get { return AuffDetails != null && AuffDetails.PublishVK; }
        }

        public bool PublishWeb
        {
            get { return AuffDetails != null && AuffDetails.PublishWeb; }
        }

        public DateTime? StartVK
        {
            get { return AuffDetails == null ? null : AuffDetails.StartVK; }
        }

        public DateTime? StartWeb
        {
            get { return AuffDetails == null ? null : AuffDetails.StartWeb; }
        }

        public ts_DataPressetext Pressetext
        {
            get
            {
                if (!m_pressetextLoaded)
                {
                    m_pressetext = Connection.Load(ts_DataPressetext.SelectSql + " WHERE t.AuffNr = @p0", record => new ts_DataPressetext(Connection, record), AuffNr).FirstOrDefault();
                    m_pressetextLoaded = true;
                }
                return m_pressetext;
            }
        }

        /// <summary>The main activity of a sub-activity, null for a main activity.</summary>
        public ts_DataAuff ParentActivity
        {
            get
            {
                // A main activity returns null without any query.
                if (ParentAuffNr == null)
                {
                    return null;
                }
                // Only a found parent is kept. If ParentAuffNr points at no row, every read
                // queries again.
                return m_parent ?? (m_parent = Connection.Load(ts_DataAuff.SelectSql + " WHERE t.AuffNr = @p0", record => new ts_DataAuff(Connection, record), ParentAuffNr.Value).FirstOrDefault());
            }
        }

        /// <summary>The season subscriptions the activity belongs to.</summary>
        public ts_DataAbo_Auff_C Subscriptions
        {
            // Builds the collection for this one activity and keeps it after the first read.
            get { return m_subscriptions ?? (m_subscriptions = new ts_DataAbo_Auff_C(Connection, new[] { this })); }
        }

        public ActivityScenes CastedScenes
        {
            get
            {
                // The scenes come in ActivitySceneId order and are kept after the first read.
                return m_scenes ?? (m_scenes = new ActivityScenes(Connection.Load(ts_DataActivityScene.SelectSql + " WHERE t.AuffNr = @p0 ORDER BY t.ActivitySceneId",
                    record => new ts_DataActivityScene(Connection, record), AuffNr)));
            }
        }

        internal void LoadSubscriptions()
        {
            // Reading the property loads and keeps the subscriptions now, so later reads need no
            // query.
            ts_DataAbo_Auff_C subscriptions = Subscriptions;
        }

        internal void LoadDetails()
        {
            // Reading the property loads the details row now, or records that none exists.
            ts_DataAuffDetails details = AuffDetails;
        }

        /// <summary>The cast of the activity as the filter (all entries without one) selects.</summary>
        public ts_DataBesetzung_C GetCast(CastPrintFilter filter = null)
        {
            // The filter passed in is changed: its Activity is set to this activity before the
            // cast is loaded.
            filter = filter ?? new CastPrintFilter();
            filter.Activity = this;
            return new ts_DataBesetzung_C(Connection, filter);
        }

        /// <summary>
        /// The number of this performance of the production: the count of its performances (activities
        /// of a performance type, not cancelled) up to this one, within the activity's season when
        /// inSeason, else over all seasons. Empty for an activity that is no performance.
        /// </summary>
        public string GetProductionNo(bool inSeason = true)
        {
            // Returns empty text when there is no production (Snr 0), when the type is unknown or
            // outside the Performance category, or when the activity is cancelled.
            if (Snr == 0 || AuffTyp == null || AuffTyp.Category != ts_Category.Performance || Status == ts_AuffStatus.Abgesagt)
            {
                return string.Empty;
            }
            // This counts the production's performances that start no later than this one: those
            // on an earlier day, and those on the same day with no start time or a start not after
            // VonZeit. The activity itself meets this test, so with three earlier performances the
            // result is "4".
            SqlWhere where = new SqlWhere()
                .Add("a.Snr = {0}", Snr)
                .Add("a.Status <> {0}", (int)ts_AuffStatus.Abgesagt)
                .Add("a.AuffTNr IN (SELECT y.AuffTNr FROM AuffTyp y WHERE y.CategoryID = {0})", (int)ts_Category.Performance)
                .Add("a.Datum < {0} OR (a.Datum < {1} AND (a.VonZeit IS NULL OR a.VonZeit <= {2}))", Datum.Date, Datum.Date.AddDays(1), VonZeit);
            if (inSeason)
            {
                // The first season overlapping the activity's day sets the lower bound for the
                // count. When no season matches, the count runs over all seasons.
                ts_DataSpielzeit season = ts_DataSpielzeit_C.GetOverlappingSeasons(new Jalbeno.Framework.Tools.Zeitraum(Datum.Date, Datum.Date)).FirstOrDefault();
                if (season != null)
                {
                    where.Add("a.Datum >= {0}", season.Start.Date);
                }
            }
            object count = Connection.ExecuteScalar("SELECT COUNT(*) FROM Auff a" + where, where.Values);
            // The count is formatted with the invariant culture, so the digits come out the same
            // whatever the current culture.
            return Convert.ToInt32(count).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
