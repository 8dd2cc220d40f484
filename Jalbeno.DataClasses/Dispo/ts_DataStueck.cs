/*
 * Maps one row of Stueck, read by column position from SelectSql, into read-only properties, and
 * adds related data that is fetched only when first read. Details, seasons, roles, parts and time
 * flows are each queried once by SNr and then kept in a field. Genre and cost units come from the
 * shared basic cache on every read, and costs run their query on every read unless a list was
 * handed in through SetCosts. Productions combines the row with the child productions of its
 * parts, and LoadDetails lets a collection force the details query ahead of time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Stueck: a production with its texts; its genre, seasons, roles, parts, time flow and cost units load on first use.</summary>
    [DataClass("Productions")]
    public partial class ts_DataStueck : ts_DataClass
    {
        /// <summary>
        /// The constructor reads columns 0 to 31 by position, so a column added or moved here must
        /// be matched there; the trailing LastModified and UserModified are not read by that
        /// constructor.
        /// </summary>
        internal const string SelectSql = "SELECT t.SNr, t.Originaltitel, t.Komponist, t.Description, t.Language, t.LanguageCode, t.Dauer, t.TypID, t.Type, t.WebPublish, t.Aktiv, t.CostUnit, t.K10, t.K20, t.K30, t.K40, t.K50, t.L10, t.L20, t.L30, t.L40, t.L50, t.L60, t.L70, t.L80, t.L90, t.L100, t.L110, t.L120, t.L130, t.L140, t.L150, t.LastModified, t.UserModified FROM Stueck t";

        internal ts_DataStueck(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            SNr = Field<int>(record, 0);
            Originaltitel = Field<string>(record, 1);
            Komponist = Field<string>(record, 2);
            Description = Field<string>(record, 3);
            Language = Field<string>(record, 4);
            LanguageCode = Field<string>(record, 5);
            Dauer = Field<DateTime>(record, 6);
            TypID = Field<int>(record, 7);
            Type = Field<ProductionType>(record, 8);
            WebPublish = Field<bool>(record, 9);
            Aktiv = Field<bool>(record, 10);
            CostUnit = Field<string>(record, 11);
            K10 = Field<string>(record, 12);
            K20 = Field<string>(record, 13);
            K30 = Field<string>(record, 14);
            K40 = Field<string>(record, 15);
            K50 = Field<string>(record, 16);
            L10 = Field<string>(record, 17);
            L20 = Field<string>(record, 18);
            L30 = Field<string>(record, 19);
            L40 = Field<string>(record, 20);
            L50 = Field<string>(record, 21);
            L60 = Field<string>(record, 22);
            L70 = Field<string>(record, 23);
            L80 = Field<string>(record, 24);
            L90 = Field<string>(record, 25);
            L100 = Field<string>(record, 26);
            L110 = Field<string>(record, 27);
            L120 = Field<string>(record, 28);
            L130 = Field<string>(record, 29);
            L140 = Field<string>(record, 30);
            L150 = Field<string>(record, 31);
        }

        /// <summary>
        /// The production number serves as the row's Value.
        /// </summary>
        public override int Value
        {
            get { return SNr; }
        }

        [Berichtsausgabe("Production no.")]
        [TableRelation(typeof(ts_DataBesetzungStdSoli), "Production no.", "Production no.")]
        [TableRelation(typeof(ts_DataBesetzungStd), "Production no.", "Production no.")]
        public int SNr { get; private set; }

        [Berichtsausgabe("Title")]
        public string Originaltitel { get; private set; }

        [Berichtsausgabe("Writer")]
        public string Komponist { get; private set; }

        [Berichtsausgabe("Description")]
        public string Description { get; private set; }

        [Berichtsausgabe("Language")]
        public string Language { get; private set; }

        public string LanguageCode { get; private set; }

        /// <summary>The running time as a time of day (hours and minutes).</summary>
        public DateTime Dauer { get; private set; }

        [Berichtsausgabe("Genre no.")]
        public int TypID { get; private set; }

        public ProductionType Type { get; private set; }

        public bool WebPublish { get; private set; }

        internal bool Aktiv { get; private set; }

        /// <summary>The number of the production's cost unit as text.</summary>
        public string CostUnit { get; private set; }

        public string K10 { get; private set; }

        public string K20 { get; private set; }

        public string K30 { get; private set; }

        public string K40 { get; private set; }

        public string K50 { get; private set; }

        public string L10 { get; private set; }

        public string L20 { get; private set; }

        public string L30 { get; private set; }

        public string L40 { get; private set; }

        public string L50 { get; private set; }

        public string L60 { get; private set; }

        public string L70 { get; private set; }

        public string L80 { get; private set; }

        public string L90 { get; private set; }

        public string L100 { get; private set; }

        public string L110 { get; private set; }

        public string L120 { get; private set; }

        public string L130 { get; private set; }

        public string L140 { get; private set; }

        public string L150 { get; private set; }

        private ts_DataStueckeDetails m_details;
        /// <summary>
        /// Needed beside m_details because a production without a StueckeDetails row loads null,
        /// and the flag keeps that null from running the query again.
        /// </summary>
        private bool m_detailsLoaded;
        /// <summary>
        /// The list fields below use null to mean not loaded yet; a loaded empty list is kept and
        /// not queried again.
        /// </summary>
        private List<ts_DataSpielzeit> m_seasons;
        private List<ts_DataBesetzungStd> m_roles;
        private List<ts_DataStueckeTeil> m_parts;
        private List<ts_DataProductionTimeFlow> m_timeFlows;

        [TableRelation(typeof(ts_DataTyp), "Genre no.", "Genre no.")]
        public ts_DataTyp Genre
        {
            // Looked up in the cached genre list on every read and matched by TypID; null when no
            // cached genre has that number.
            get { return ts_evt.BasicCache.GetData_C<ts_DataTyp_C>(ts_BasicData.Genre).FirstOrDefault(t => t.TypID == TypID); }
        }

        public ts_DataStueckeDetails StueckeDetails
        {
            get
            {
                if (!m_detailsLoaded)
                {
                    // Only the first matching details row is used, and the flag is set even when
                    // there is none.
                    m_details = Connection.Load(ts_DataStueckeDetails.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataStueckeDetails(Connection, record), SNr).FirstOrDefault();
                    m_detailsLoaded = true;
                }
                return m_details;
            }
        }

        public bool PublicStartTime
        {
            // A production without details counts as not publishing its start time; the same holds
            // for the end time below.
            get { return StueckeDetails != null && StueckeDetails.PublicStartTime; }
        }

        public bool PublicEndTime
        {
            get { return StueckeDetails != null && StueckeDetails.PublicEndTime; }
        }

        /// <summary>The seasons the production is played in (table StueckeSpielzeit).</summary>
        public List<ts_DataSpielzeit> Seasons
        {
            get
            {
                // Seasons are reached through StueckeSpielzeit, which links ProductionId to
                // SeasonId, and come in order of their Start.
                return m_seasons ?? (m_seasons = Connection.Load(ts_DataSpielzeit.SelectSql + " WHERE t.SpzNr IN (SELECT s.SeasonId FROM StueckeSpielzeit s WHERE s.ProductionId = @p0) ORDER BY t.Start",
                    record => new ts_DataSpielzeit(Connection, record), SNr));
            }
        }

        public List<ts_DataBesetzungStd> Roles
        {
            get
            {
                // Roles come in order of Pos within the production.
                return m_roles ?? (m_roles = Connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Snr = @p0 ORDER BY t.Pos",
                    record => new ts_DataBesetzungStd(Connection, record), SNr));
            }
        }

        /// <summary>The parts (child productions) of the production.</summary>
        public List<ts_DataStueckeTeil> ProductionParts
        {
            // Loads only the parts whose parent is this production, ordered by Sort; this can
            // include a part whose child is the production itself.
            get { return m_parts ?? (m_parts = new ts_DataStueckeTeil_C(Connection, new[] { this })); }
        }

        public List<ts_DataProductionTimeFlow> ProductionTimeFlows
        {
            get
            {
                return m_timeFlows ?? (m_timeFlows = Connection.Load(ts_DataProductionTimeFlow.SelectSql + " WHERE t.ProductionId = @p0 ORDER BY t.Position",
                    record => new ts_DataProductionTimeFlow(Connection, record), SNr));
            }
        }

        /// <summary>The cost units booked on the production.</summary>
        public List<ts_DataStueckCostUnit> CostUnits
        {
            get
            {
                // Nothing is kept here: each read filters the cached cost units by ProductionId
                // and wraps every match in a new ts_DataStueckCostUnit.
                return ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).Where(c => c.ProductionId == SNr)
                    .Select(c => new ts_DataStueckCostUnit(c)).ToList();
            }
        }

        /// <summary>The title of the production (its original title).</summary>
        public string Title
        {
            get { return Originaltitel; }
        }

        public string Titel
        {
            get { return Originaltitel; }
        }

        public override string ToString()
        {
            // Returns the original title, so a null Originaltitel gives null text.
            return Titel;
        }

        /// <summary>The cost unit of the production bookable on the day (the cached instance); null when there is none.</summary>
        public ts_DataCostUnit GetCostUnitForDay(DateTime day)
        {
            // Only the date parts are compared and a missing bound is open. A unit bookable up to
            // some day still matches at 23:00 of that day, and a unit with neither bound matches
            // every day; with several matches, the first in cache order wins.
            return CostUnits.Select(c => c.CostUnit).FirstOrDefault(c => (c.BookableFrom == null || c.BookableFrom.Value.Date <= day.Date) && (c.BookableTo == null || c.BookableTo.Value.Date >= day.Date));
        }

        /// <summary>The costs planned for the production.</summary>
        public List<ts_DataCostProduction> Costs
        {
            // When SetCosts has not supplied a list, each read runs the query again and returns a
            // new list.
            get { return m_costs ?? Connection.Load(ts_DataCostProduction.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataCostProduction(Connection, record), SNr); }
        }

        /// <summary>The production itself and its parts.</summary>
        public List<ts_DataStueck> Productions
        {
            get
            {
                List<ts_DataStueck> productions = new List<ts_DataStueck> { this };
                // The production comes first. A part that names the production itself is skipped,
                // so it is not listed twice, and a part whose child row is missing is dropped.
                productions.AddRange(ProductionParts.Where(p => !p.IsItself && p.ChildProduction != null).Select(p => p.ChildProduction));
                return productions;
            }
        }

        internal void LoadDetails()
        {
            // Reading the property is enough to run and keep the details query; the local is never
            // used.
            ts_DataStueckeDetails details = StueckeDetails;
        }
    }
}
