/*
 * Builds the data behind a department's time-plan grid: the columns for each day, each person's
 * casts per activity, their absences, and the text and style of each grid cell. The constructor
 * loads the activities and their casts for the period and passes them to a CastPerAuffManager. It
 * then builds the day columns, and only after that the absence matrix, because the matrix is keyed
 * by those columns. For each cell, grid code gets its content from GetCastEntry or
 * CastTextFunction and then passes that result by ref to GetAbsentEntry, which adds status codes
 * and marks cells outside the contract. Sums are attached later through SetSums and read back
 * through GetSum.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using Jalbeno.Chor.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso;
using Enums = Jalbeno.Framework.Enums;

namespace Jalbeno.Chor
{
    /// <summary>
    /// All state is built once in the constructor; only the sums and CollectivDispositionSettings
    /// can be replaced afterwards.
    /// </summary>
    public class DepartmentTimePlanManager
    {
        // ReSharper disable once InconsistentNaming
        private const int PeriodCurrent = 0;
        // ReSharper disable once InconsistentNaming
        private const int PeriodLast = 1;
        // ReSharper disable once InconsistentNaming
        private const int PeriodBeforeLast = 2;
        private readonly ts_DataDienstplanArten m_department;
        private readonly Zeitraum m_period;
        private readonly ts_DataSpielzeit m_season;
        /// <summary>
        /// Indexed by PeriodCurrent, PeriodLast and PeriodBeforeLast; InitPeriods fills them in
        /// that order and stops at the first one it cannot find, so later slots can stay null.
        /// </summary>
        private readonly PeriodMonth[] m_seasonPeriods = new PeriodMonth[3];
        /// <summary>
        /// Keys are kept in the order of ts_DataAuff's own comparer, and InitColumns relies on that
        /// order. In the ensemble branch every list is empty; otherwise each list holds that
        /// activity's casts sorted by Start.
        /// </summary>
        private readonly SortedDictionary<ts_DataAuff, List<ts_DataBesetzungData>> m_activityCastDictonary; 
        private CastSumDAL m_sums;
        private readonly CastPerAuffManager m_cm;
        /// <summary>
        /// Cache that is filled once by WorkAreaNeedsDict, keyed by (production SNr,
        /// ArbeitsbereichId) and holding the summed Anzahl of matching main roles.
        /// </summary>
        private IDictionary<Tuple<int, int>, int> m_prodWorkAreaNeedsDict;
        private ts_DataPersStatus_C m_absentDAL;

        private StatusTimePlanMatrix m_statusMatrix;
        /// <summary>
        /// One DayColSet per day of m_period, or, when a production is given, one per date that has
        /// activities.
        /// </summary>
        private DayColSet[] m_dayDayCols;
        /// <summary>
        /// Persons of the department's collectives; empty for ensemble departments, so their
        /// public-status queries get an empty person list.
        /// </summary>
        private readonly IList<ts_DataPersonal> m_kolls;
        private readonly IColorService m_colorService;
        private readonly ts_DataStueck m_production;

        private readonly IEnsembleCastViewSettings m_ensembleCastViewSettings;

        private readonly ICastService m_castService;

        public IEnsembleCastViewSettings EnsembleCastViewSettings => m_ensembleCastViewSettings;

        public DepartmentTimePlanManager([NotNull] ts_DataDienstplanArten department, [NotNull] IEnsembleCastViewSettings ensembleCastViewSettings, ICastService castService, Zeitraum period, [CanBeNull] ts_DataStueck production, CollectivDispositionSettings collectivDispositionSettings, IEnumerable<ts_DataArbeitsbereich> workAreas = null, bool enableProductionContractFilter = false, bool forceExactWorkAreas = false)
        {
            Requires.NotNull(department, nameof(department));
            Requires.NotNull(ensembleCastViewSettings, nameof(ensembleCastViewSettings));
            // Checked before anything is loaded, so a period outside the base date range fails
            // before any database query runs.
            Requires.IsInRangeOfBaseDatePeriod(period, nameof(period));

            CollectivDispositionSettings = collectivDispositionSettings;
            m_ensembleCastViewSettings = ensembleCastViewSettings;
            m_department = department;
            m_period = period;
            m_production = production;
            // Runs while m_period still holds the requested period, before the narrowing below can
            // change it.
            InitPeriods();
            this.m_castService = castService;
            // When Start lies in no season, End is tried; the result can still be null.
            m_season = ts_DataSpielzeit_C.GetSeasonFromDate(m_period.Start) ?? ts_DataSpielzeit_C.GetSeasonFromDate(m_period.End);

            m_colorService = Dependency.Resolve<IColorService>();

            // Ensemble departments load only the activities, each with an empty cast list; the
            // casts are then handled by the CastPerAuffManager and not stored here.
            if (m_department.Gruppe.Modul == ts_Module.ModuleEnsemble)
            {
                m_kolls = new List<ts_DataPersonal>();
                var filter = new ActivityFilter(m_period) {WithCanceled = true, Production = production, IncludeParentChildProductions = true, Layer = ts_AuffLayer.Regular};
                m_activityCastDictonary = new SortedDictionary<ts_DataAuff, List<ts_DataBesetzungData>>();
                foreach (var activity in new ts_DataAuff_C(ts_evt.aktConnection, filter))
                    m_activityCastDictonary.Add(activity, new List<ts_DataBesetzungData>());
            }
            else
            {
                // Other departments load the casts of their collective members and derive the
                // activity set from those casts, so activities where nobody was cast do not
                // appear.
                m_kolls = m_department.DepartmentCollectives.Select(n => n.Person).ToList();
                var filter = new CastFilter
                                 {
                                     Period = m_period,
                                     WithCanceledActivities = true,
                                     Productions = production == null ? null : production.Productions,
                                     Persons = m_kolls,
                                     PreloadActivities = false,
                                 };
                var casts = new ts_DataBesetzungData_C(ts_evt.aktConnection, filter);
                // Activities, their log, productions with department infos, and department details
                // are loaded in bulk here, so that later column and cell code finds them already
                // loaded.
                var acts = casts.LoadActivities();
                acts.LoadUncomfirmedLog();
                var prods = acts.LoadStuecke(true);
                prods.LoadDepartmenInfos();
                acts.LoadDepartmentDetails();
                // Groups the casts by activity and sorts each group by Start, so the first entry
                // in a list is the earliest cast.
                var dict = casts.GroupBy(n => n.Auff).ToDictionary(n => n.Key, cast => cast.OrderBy(c1 => c1.Start).ToList());
                m_activityCastDictonary = new SortedDictionary<ts_DataAuff, List<ts_DataBesetzungData>>(dict);
            }

            // With a production, the period shrinks to the span of its activities. For example, a
            // requested month whose activities fall on the 3rd and the 20th becomes 3rd to 20th,
            // and the columns, absences and CastPerAuffManager all use that span.
            if (production != null && m_activityCastDictonary.Count != 0)
                m_period = new Zeitraum(m_activityCastDictonary.Min(n => n.Key.Datum), m_activityCastDictonary.Max(n => n.Key.Datum));

            {
                // Narrows the work areas to those with a positive need from the production's
                // roles. It must run after m_activityCastDictonary is built, because
                // WorkAreaNeedsDict reads it.
                if (forceExactWorkAreas)
                {
                    // WorkAreaNeedsDict is null unless the department belongs to the Perso module,
                    // and then the flag is cleared below.
                    var neededWorkAreaIds = WorkAreaNeedsDict == null
                        ? null
                        : WorkAreaNeedsDict.Where(kvp => kvp.Value > 0).Select(kvp => kvp.Key.Item2).ToHashSet();

                    if (neededWorkAreaIds != null && neededWorkAreaIds.Count > 0)
                    {
                        workAreas = department.Arbeitsbereiche.Where(a => neededWorkAreaIds.Contains(a.ArbeitsbereichId)).ToList();
                    }
                    else
                    {
                        // With no known needs, the flag is dropped and the caller's workAreas are
                        // passed on unchanged instead of an empty list.
                        forceExactWorkAreas = false;
                    }
                }

                m_cm = new CastPerAuffManager(m_activityCastDictonary.Keys, department, m_period, CollectivDispositionSettings.DisplayBonus, workAreas, enableProductionContractFilter, m_castService, forceExactWorkAreas);

                // Sized by day count because InitColumns fills it by day index; the production
                // path later replaces it with a shorter array.
                m_dayDayCols = new DayColSet[m_period.NumDays];

                // InitColumns must come before LoadAbsent, which builds its matrix from these
                // columns and from m_cm.Personen.
                InitColumns();
                LoadAbsent();
            }
        }

        /// <summary>
        /// Finds the year-close period of the department that contains the period start, and then
        /// up to two earlier ones. All slots stay null when no Buehne time account exists.
        /// </summary>
        private void InitPeriods()
        {
            // Jahresabschlussperioden
            var castAccount = ts_DataZeitkonten_C.GetTimeAccount(ts_DataZeitkonten.eFormula.Buehne);
            if (castAccount == null)
                return;
            var periods = m_department.Periods.Where(n => n.YearCloseTypeId == castAccount.YearCloseTypeId).ToList();
 
            // A period matches when its PeriodMonth, resolved with the account's WoAbrechnung
            // setting, contains the start date of the requested period.
            var lastClose = periods.FirstOrDefault(n => n.PeriodMonth.GetPeriod(castAccount.WoAbrechnung).ContainsDate(m_period.Start));

            if (lastClose != null)
            {
                m_seasonPeriods[PeriodCurrent] = lastClose.PeriodMonth;
                // The previous period is the one with the latest VonYearMonth among those whose
                // BisYearMonth ends before the current period starts.
                var beforeLastClose = periods.Where(n => n.BisYearMonth < m_seasonPeriods[PeriodCurrent].Start).MaxItem(n => n.VonYearMonth);
                if (beforeLastClose != null)
                {
                    m_seasonPeriods[PeriodLast] = beforeLastClose.PeriodMonth;
                    var beforeBeforeLastClose = periods.Where(n => n.BisYearMonth < m_seasonPeriods[PeriodLast].Start).MaxItem(n => n.VonYearMonth);
                    if (beforeBeforeLastClose != null)
                    {
                        m_seasonPeriods[PeriodBeforeLast] = beforeBeforeLastClose.PeriodMonth;
                    }
                }
            }
        }

        /// <summary>
        /// Loads only absent statuses, for the persons of the contracts that the CastPerAuffManager
        /// holds, and places each status in every column it overlaps.
        /// </summary>
        private void LoadAbsent()
        {
            m_absentDAL = new ts_DataPersStatus_C(ts_evt.aktConnection, new PersStatusFilter { Period = m_period, OnlyAbsent = true, Persons = m_cm.Contracts.Select(n => n.Vertrag.Person) });
            m_statusMatrix = new StatusTimePlanMatrix(m_dayDayCols.SelectMany(n => n.Cols).ToList(), m_cm.Personen);
            foreach (var status in m_absentDAL)
            {
                foreach (var col in m_statusMatrix.Periods)
                {
                    // A status that overlaps several columns is added to each of them, so a
                    // multi-day absence shows in every column it touches.
                    if (status.Period.OverlapsWith(col.Period, PeriodComparisonType.FullCommon))
                    {
                        m_statusMatrix.AddCast(col, status.Person, status);
                    }
                }
            }
        }

        /// <summary>
        /// The production layout has no gaps: one DayColSet per activity date, and one column per
        /// activity spanning exactly the activity's Period. No background colour is set.
        /// </summary>
        private void InitializeColumnsByProduction()
        {
            var statusList = new ts_DataPersStatus_C(ts_evt.aktConnection, new PersStatusFilter
                                                                            {
                                                                                Period = m_period,
                                                                                Persons = m_kolls,
                                                                                OnlyPublic = true
                                                                            });
            var list = new List<DayColSet>();
            // Grouping by Datum keeps the activity order of the sorted dictionary inside each day.
            foreach (var dayDict in m_activityCastDictonary.GroupBy(a => a.Key.Datum))
            {
                var dayColset = new DayColSet(dayDict.Key);
                foreach (var dict in dayDict)
                {
                    dayColset.Cols.Add(AddCol(dict.Key.Period, dict, statusList));
                }
                list.Add(dayColset);
            }
            m_dayDayCols = list.ToArray();
        }

        private void InitColumns()
        {
            // A production uses the simpler activity-only layout and never reaches the 14:00 split
            // below.
            if (m_production != null)
            {
                InitializeColumnsByProduction();
                return;
            }
            var dba = ts_evt.aktConnection;
             
            var statusList = new ts_DataPersStatus_C(dba, new PersStatusFilter
                                                                           {
                                                                               Period = m_period,
                                                                               Persons = m_kolls,
                                                                               OnlyPublic = true
                                                                           });

// ReSharper disable once PossibleInvalidOperationException
            DateTime dayLimit = new DateTime(ts_DateTime.BaseDatePeriod.Start.Year, ts_DateTime.BaseDatePeriod.Start.Month, ts_DateTime.BaseDatePeriod.Start.Day, 14, 0, 0);

            // Each day is split at 14:00, and activities are stretched to fill the space around
            // them. Example: a single activity from 10:00 to 13:00 gives a column from midnight to
            // 13:00 plus an empty column from 14:00 to midnight. A single activity whose VonZeit
            // is after 14:00 gives an empty column up to 14:00 plus the activity's column from its
            // Start to midnight.
            for (int d = 0; d < m_period.NumDays; d++)
            {
                var colSet = new DayColSet(m_period.Start.AddDays(d));

                // The day colour comes from the colour service; Color.Empty is the fallback passed
                // to it.
                colSet.BackColor = m_colorService.GetColorForDate(colSet.Day, Color.Empty, true, false);
                m_dayDayCols[d] = colSet;

                var activityList = m_activityCastDictonary.Where(a => a.Key.Datum == colSet.Day).ToList();

                bool hasEmptyStart = false;
                // A day without activities still gets two empty columns, so every day shows up in
                // the grid.
                if (activityList.Count == 0)
                {
                    colSet.Cols.Add(AddCol(new Zeitraum(colSet.Day, colSet.Day.AddHours(14)), null, statusList));
                    colSet.Cols.Add(AddCol(new Zeitraum(colSet.Day.AddHours(14), colSet.Day.AddDays(1)), null, statusList));
                    continue;
                }
                else
                {
                    var first = activityList[0];
                    // VonZeit is compared with 14:00 on the base date, so only the time of day of
                    // the first activity in dictionary order counts.
                    if (first.Key.VonZeit > dayLimit)
                    {
                        hasEmptyStart = true;
                        colSet.Cols.Add(AddCol(new Zeitraum(colSet.Day, colSet.Day.AddHours(14)), null, statusList));
                    }
                }

                for (int i = 0; i < activityList.Count; i++)
                {
                    Debug.Assert(colSet.Cols != null, "colSet.Cols != null");
                    DateTime start;
                    // Without an empty morning column, the first activity column is stretched back
                    // to midnight.
                    if (i == 0 && !hasEmptyStart)
                        start = colSet.Day;
                    else
                    {
                        var actwiti = activityList[i];
                        start = actwiti.Key.Start;
                    }

                    DateTime end;
                    // Only when an empty morning column exists is the last activity stretched to
                    // midnight; otherwise it ends at its own End.
                    if (i == activityList.Count - 1 && hasEmptyStart)
                        end = colSet.Day.AddDays(1);
                    else
                        end = activityList[i].Key.End;
                    colSet.Cols.Add(AddCol(new Zeitraum(start, end), activityList[i], statusList));
                }

                // The check uses the start of the last column. If that start is before 14:00, an
                // empty afternoon column is appended even if the activity already runs past 14:00.
                if (colSet.Cols.Last().Period.Start < colSet.Day.AddHours(14))
                    colSet.Cols.Add(AddCol(new Zeitraum(colSet.Day.AddHours(14), colSet.Day.AddDays(1))
                                        , null, statusList));
                else
                {
                    var dayPeriod = new Zeitraum(colSet.Day, colSet.Day.AddDays(1));
                    var dayCasts = statusList.Where(s => s.Period.OverlapsWith(dayPeriod, PeriodComparisonType.FullCommon)).ToList();
                    // With at least two activities and some public status that day, one extra
                    // column is added per status, clipped to the day. A single activity never gets
                    // these extra columns.
                    if (activityList.Count >= 2 && dayCasts.Count > 0)
                    {
                        foreach (var dayCast in dayCasts)
                        {
                            Debug.Assert(colSet.Cols != null, "colSet.Cols != null");
                            colSet.Cols.Add(AddCol(dayCast.Period.GetOverlappingPeriod(dayPeriod).Value, null, statusList));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one column with the public statuses that overlap its period. For an activity, the
        /// header text lists its cast times in short-time format, with each distinct text once,
        /// joined by "/".
        /// </summary>
        private ActivityOrPeriodCol AddCol(Zeitraum period, [CanBeNull] KeyValuePair<ts_DataAuff, List<ts_DataBesetzungData>>? activity, IEnumerable<ts_DataPersStatus> statuslist)
        {
            // The query is deferred, so the filter runs whenever the column enumerates it, not
            // here.
            var dayStatusList = statuslist.Where(n => n.Period.OverlapsWith(period, PeriodComparisonType.FullCommon)); // List for periodstatus
            if (activity.HasValue)
                return new ActivityOrPeriodCol(period, activity.Value.Key, dayStatusList, Department, m_colorService, activity.Value.Value.GroupBy(n => n.Times(ts_TimeFormat.ShortTime)).JoinToString("/", n => n.Key));
            else
                return new ActivityOrPeriodCol(period, null, dayStatusList, Department, m_colorService, null);
        }

        /// <summary>
        /// Sums are keyed to the persons of the CastPerAuffManager. Until this is called, Sums
        /// cannot be read, because m_sums is still null.
        /// </summary>
        public void SetSums(IList<SumSet> sums)
        {
            m_sums = new CastSumDAL(m_cm.Personen, sums);
        }

        public IList<SumSet> Sums
        {
            get { return m_sums.SumList; }
        }

        public ts_DataDienstplanArten Department
        {
            get { return m_department; }
        }

        /// <summary>
        /// Creates a new status through the absence collection, so the new status belongs to that
        /// collection.
        /// </summary>
        public ts_DataPersStatus GetNewPersStatus()
        {
            return m_absentDAL.GetNew();
        }

        public DayColSet[] DayCols
        {
            get { return m_dayDayCols; }
        }

        /// <summary>
        /// Counts the columns of all days, including the empty filler columns.
        /// </summary>
        public int ColsCount()
        {
            return DayCols.Sum(dayColSet => dayColSet.Cols.Count);
        }

        public ts_DataSpielzeit Season
        {
            get { return m_season; }
        }

        public Zeitraum Period
        {
            get { return m_period; }
        }

        public CastSumDAL SumsData
        {
            get { return m_sums; }
        }

        public CollectivDispositionSettings CollectivDispositionSettings { get; set; }

        public Dictionary<ts_DataPersonal, List<ts_DataBesetzungData>> GetCastByPersons()
        {
            return m_cm.GetCastByPersons();
        }
        public Dictionary<ts_DataPersContract, List<ts_DataBesetzungData>> GetCastByContract()
        {
            return m_cm.GetCastByContract();
        }
        /// <summary>
        /// Matches on PersNr within the loaded absences, so a person outside the CastPerAuffManager
        /// contracts always gets an empty result.
        /// </summary>
        public IEnumerable<ts_DataPersStatus> GetPersstatus(ts_DataPersonal person, Zeitraum period)
        {
            return m_absentDAL.Where(n => n.PersNr == person.PersNr && n.Period.OverlapsWith(period, PeriodComparisonType.FullCommon));
        }
        /// <summary>
        /// True when the person has no loaded absence overlapping the period.
        /// </summary>
        public bool HasNoLeave(Zeitraum period, ts_DataPersonal person)
        {
            return !m_absentDAL.Any(n => n.PersNr == person.PersNr && n.Period.OverlapsWith(period, PeriodComparisonType.FullCommon));
        }
        public IList<ts_DataPersStatus> GetStatusOverlappings(Zeitraum period, ts_DataPersonal person)
        {
            return m_absentDAL.Where(n => n.PersNr == person.PersNr && n.Period.OverlapsWith(period, PeriodComparisonType.FullCommon)).ToList();
        }

        public IDictionary<Tuple<int, int>, int> WorkAreaNeedsDict
        {
            get
            {
                // Computed at most once, and only for Perso departments; for any other module the
                // property always returns null.
                if (m_prodWorkAreaNeedsDict == null && Department.Gruppe.Modul == ts_Module.ModulePerso)
                {
                    m_prodWorkAreaNeedsDict = new Dictionary<Tuple<int, int>, int>();
                    // Qualifikationen der Arbeitsbereiche in qbqDict speichern
                    var qualifications = ts_evt.BasicCache.GetData_C<ts_DataQualification_C>(ts_BasicData.Qualifications);
                    // Maps each work area to the qualifications of its QualificationCategoryId;
                    // the Where is deferred and runs again for each production.
                    var qbqDict = Department.Arbeitsbereiche.ToDictionary(a => a, a => qualifications.Where(q => q.QualificationCategoryId == a.QualificationCategoryId));

                    // Produktionsliste anlegen
                    var productions = m_activityCastDictonary.Select(a => a.Key.Stueck).Distinct();

                    // die hauptrollen filtern (aus produktionsliste)
                    var mainRoles = new ts_DataBesetzungStd_C(ts_evt.aktConnection,
                        new RoleFilter
                        {
                            Productions = productions.SelectMany(n => n.ProductionParts).Select(n => n.ChildProduction),
                            Owners = new[] { Department.Gruppe },
                        });
                    // nach sparten gruppieren
                    var mainRolesDict = mainRoles.GroupBy(n => n.MainProductionId).ToDictionary(n => n.Key, n2 => n2.ToList());

                    foreach (var abq in qbqDict)
                    {
                        foreach (var p in productions)
                        {
                            List<ts_DataBesetzungStd> list;
                            // Every pair of (production, work area) gets an entry; productions
                            // without main roles of this group get a need of 0.
                            if (mainRolesDict.TryGetValue(p.SNr, out list))
                            {
                                // Adds up Anzahl over the main roles whose qualification is in the
                                // work area's category. For example, two roles with Anzahl 3 and 1
                                // that match the category give a need of 4.
                                var needs = list.Where(r => r.RolleLtgD.QualificationId != null && r.RolleLtgD.QualificationId.Value.EqualsAny(abq.Value.Select(q => q.QualificationId)))
                                                                .Sum(r => r.Anzahl);
                                m_prodWorkAreaNeedsDict.Add(Tuple.Create(p.SNr, abq.Key.ArbeitsbereichId), needs);
                            }
                            else
                            {
                                m_prodWorkAreaNeedsDict.Add(Tuple.Create(p.SNr, abq.Key.ArbeitsbereichId), 0);
                            }
                        }
                    }
                }
                return m_prodWorkAreaNeedsDict;
            }
        }

        /// <summary>
        /// Builds a cell for one activity column and one contract. An empty cell is returned when
        /// the column has no activity or the person has no cast for this contract.
        /// </summary>
        public GridCellSettings GetCastEntry(ActivityOrPeriodCol activityPeriod, ts_DataPersContractPerso contract, CollectivDispositionSettings collectivDispositionSettings)
        {
            var gridCellSettings = new GridCellSettings { CellStyle = new GridCellStyle() };
            GridCellStyle style = new GridCellStyle();

            if (activityPeriod.Activity == null)
                return gridCellSettings;

            var cast = CastPerAuffManager.GetCast(activityPeriod.Activity, contract.Vertrag.Person);

            if (cast != null)
            {
                // Casts without a contract count for every contract of the person; casts bound to
                // another contract are dropped.
                cast = cast.Where(c => c.Contract == null || c.Contract == contract.Vertrag).ToList();
            }

            if (cast == null)
                return gridCellSettings;

            if (!cast.Any())
                return gridCellSettings;

            // The first remaining cast alone sets the colours, the qualification hint and the role
            // note.
            var f = cast.First();

            style.BackColor = f.CastBackColor;

            style.ForeColor = f.CastStatus.ForeColor;

            // n Entry content
            gridCellSettings.CellStyle = style;

            gridCellSettings.Text = new List<FormattedText>();

            // RoleNames lists each role's short name with ", ", using "*" when there is no role.
            // ShiftCount shows a number formatted with "0.##", so 1.5 shows as "1.5" and 2.0 as
            // "2". Any other style shows "X".
            switch (collectivDispositionSettings.EnsembleCastDisplayStyle)
            {
                case EnsembleCastDisplayStyle.RoleNames:
                    { 
                        bool first = true;
                        foreach (var f1 in cast)
                        {
                            if (!first)
                                gridCellSettings.Text.Add(new FormattedText {Text = ", "});

                            // Each role name gets its own format, so a single canceled or cover
                            // cast is marked even when others in the cell are not.
                            var ft = new FormattedText
                            {
                                Text = f1.BesetzungStd == null ? "*" : f1.BesetzungStd.RolleKurz,
                                Format = GetFontFormat(f1)

                            };
                            gridCellSettings.Text.Add(ft);
                            first = false;
                        }
                        break;
                    }
                case EnsembleCastDisplayStyle.ShiftCount:
                    // With the list overload, strikeout or italics apply only when all casts in
                    // the cell are canceled or cover.
                    var text = new FormattedText {Text = m_castService.GetShiftCount(cast, contract.Arbeitsbereich.DienstplanArten).ToString("0.##"), Format = GetFontFormat(cast)};
                    gridCellSettings.Text.Add(text);
                    break;
                default:
                    {
                        var ft = new FormattedText
                        {
                            Text = "X",
                            Format = GetFontFormat(cast)
                        };
                        gridCellSettings.Text.Add(ft);
                        break;
                    }
            }


            // Bonus short names from all casts are joined with commas and empty names are skipped;
            // nothing is added when no name remains.
            if (collectivDispositionSettings.DisplayBonus)
            {
                var bonus = cast.SelectMany(c => c.CastBonus).JoinToString(",", b => b.Bonus.ShortName, JoinToStringOptions.ExcludeNullOrEmpty);
                if (!String.IsNullOrEmpty(bonus))
                {
                    gridCellSettings.Text.Add(new FormattedText { Text = "(" + bonus + ")" });
                }
            }

            if (collectivDispositionSettings.DisplayCastNotes)
            {
                var notes = cast.JoinToString(",", n => n.Note, JoinToStringOptions.ExcludeNullOrEmpty);
                if (!String.IsNullOrEmpty(notes))
                {
                    gridCellSettings.Text.Add(new FormattedText { Text = "(" + notes + ")" });
                }
            }

            // The qualification name is shown only when the role's qualification category differs
            // from the category of the contract's work area.
            if (f.BesetzungStd != null && f.BesetzungStd.RolleLtgD.Qualification != null &&
                contract.Arbeitsbereich.QualificationCategoryId != f.BesetzungStd.RolleLtgD.Qualification.QualificationCategoryId)
            {
                gridCellSettings.Text.Add(new FormattedText { Text = "(" + f.BesetzungStd.RolleLtgD.Qualification.Name + ")" });
            }

            if (collectivDispositionSettings.DisplayRoleNotes && f.BesetzungStd != null && !String.IsNullOrEmpty(f.BesetzungStd.Note))
            {
                gridCellSettings.Text.Add(new FormattedText { Text = "(" + f.BesetzungStd.Note + ")" });
            }

            if (collectivDispositionSettings.DisplayCastStatus)
            {
                // Status codes use AllowDuplicates, so two casts with the same status show it
                // twice; casts with CastStatusID 0 are left out.
                var statusNote = cast.Where(n => n.CastStatusID != 0).JoinToString(",", n => n.CastStatus.NameShort, JoinToStringOptions.ExcludeNullOrEmpty | JoinToStringOptions.AllowDuplicates);
                if (!String.IsNullOrEmpty(statusNote))
                {
                    gridCellSettings.Text.Add(new FormattedText { Text = "-" + statusNote });
                }
            }

            return gridCellSettings;
        }

        private static FontFormat GetFontFormat(ts_DataBesetzungData cast)
        {
            // The Lazy creates the format only when a flag is set, so an unmarked cast returns
            // null and carries no format object.
            var format = new Lazy<FontFormat>(() => new FontFormat { Font = new FontInfo() });
            if (cast.IsCanceled)
            {
                format.Value.Font.Strikeout = Enums.DefaultBoolean.True;
            }
            if (cast.IsCover)
            {
                format.Value.Font.Italic = Enums.DefaultBoolean.True;
            }
            return format.IsValueCreated ? format.Value : null;
        }

        private static FontFormat GetFontFormat(IList<ts_DataBesetzungData> castList)
        {
            var format = new Lazy<FontFormat>(() => new FontFormat { Font = new FontInfo() });
            // All returns true for an empty list, so an empty list would be both struck out and
            // italic; GetCastEntry only calls this with a non-empty list.
            if(castList.All(n => n.IsCanceled))
            {
                format.Value.Font.Strikeout = Enums.DefaultBoolean.True;
            }
            if (castList.All(n => n.IsCover))
            {
                format.Value.Font.Italic = Enums.DefaultBoolean.True;
            }
            return format.IsValueCreated ? format.Value : null;
        }

        /// <summary>
        /// Delegates to the view settings and passes this manager, so the settings decide which
        /// cell builder to use.
        /// </summary>
        public GridCellSettings CastTextFunction(ActivityOrPeriodCol periodCol, ts_DataPersContractPerso contract)
        {
            return m_ensembleCastViewSettings.CastTextFunction(this, periodCol, contract, CollectivDispositionSettings);
        }

        /// <summary>
        /// Adds absence codes to a cell that has already been built and marks periods outside the
        /// contract. It changes the style object that cellSettings already holds.
        /// </summary>
        public void GetAbsentEntry(ActivityOrPeriodCol activityPeriod, ts_DataPersContractPerso contract, ref GridCellSettings cellSettings)
        {
            var style = cellSettings.CellStyle;

            var status = m_statusMatrix.GetCast(activityPeriod, contract.Vertrag.Person);

            if (status != null && status.Count > 0)
            {
                if (cellSettings.Text == null)
                    cellSettings.Text = new List<FormattedText>();

                // A space separates the absence codes from any cast text already in the cell.
                if (cellSettings.Text.Count > 0)
                    cellSettings.Text.Add(new FormattedText { Text = " " });

                bool first = true; 
                foreach (var stat in status)
                {
                    if (!first)
                        cellSettings.Text.Add(new FormattedText { Text = ", " });

                    FormattedText ft = new FormattedText
                                       {
                                           Text = stat.StatusTyp.StatusCode,
                                           Format = GetFontFormat(stat)

                                       };
                    cellSettings.Text.Add(ft);
                    first = false;
                }
                // The background colour comes from the first status only.
                style.BackColor = status[0].StatusTyp.BackColor;
            }

            // Runs after the absence colouring, so a day outside the contract period shows as
            // NoContract in dark grey even when it has an absence.
            if (!contract.Vertrag.Period.ContainsDate(activityPeriod.Period.Start.Date))
            {
                style.Name = "NoContract";
                style.BackColor = Color.DarkGray;
            }

            var prodContratcList = contract.Vertrag.IsProductionContract();
            if (prodContratcList.Success)
            {
                // For a production contract, the cell also counts as outside the contract when the
                // column has no activity, or when none of the activity's child productions is
                // among the contract's productions.
                if (activityPeriod.Activity == null || 
                    !prodContratcList.ReturnValue.Intersect(activityPeriod.Activity.Stueck.ProductionParts.Select(pp => pp.ChildProduction)).Any())
                {
                    style.Name = "NoContract";
                    style.BackColor = Color.DarkGray;
                }
            }

            cellSettings.CellStyle = style;
        }

        private FontFormat GetFontFormat(ts_DataPersStatus status)
        {
            // Only statuses in the StatusBush state are shown in italics; all others, and null,
            // get no format.
            if (status == null || status.StatusStatus != ts_DataPersStatus.eStatusStatus.StatusBush)
                return null;

            return new FontFormat {Font = new FontInfo {Italic = Enums.DefaultBoolean.True}};
        }

        public double GetSum(ts_DataPersonal person, SumSet sumTypee)
        {
            // Returns 0 both before SetSums has been called and when the person has no value for
            // this sum type.
            if (SumsData == null) return 0d;

            var sets = SumsData.GetSumSets(person);
            double val;
            return sets.TryGetValue(sumTypee, out val) ? val : 0d;
        }

        /// <summary>
        /// Exposes the manager built in the constructor, which holds the casts, contracts and
        /// persons behind every cell.
        /// </summary>
        public CastPerAuffManager CastPerAuffManager
        {
            get
            {
                return m_cm;
            }
        }
    }
}
