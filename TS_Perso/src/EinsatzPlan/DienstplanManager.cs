using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common.Logging;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Formulas.Formulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterPolicies;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Einsatzplan.Summen;
using Jalbeno.Perso.Properties;
using CheckObject = Jalbeno.Framework.CheckObject<Jalbeno.DataClasses.Perso.ts_DataDienstplanEintrag>;
using DienstplanFilter = Jalbeno.DataClasses.Perso.DienstplanFilter;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Verwaltung des Dienstplanes.
    /// </summary>
    public class DienstplanManager : IDutyRosterManager
    {
        private Jalbeno.DataClasses.Perso.ts_DataDienstplanEintrag_C m_planEintraege;
        private ts_DataList<ts_DataPersContractPerso> m_contractPerso;
        private ts_DataList<ts_DataPersContract> m_contract;
        private ts_DataList<ts_DataPersonal> m_personal;
        private readonly ts_DataDienstplanArten m_abteilung;
        private IEnumerable<ts_DataAZTypen> m_azTypen;
        private Dienstplan m_dienstplan;
        private DienstplanSummenListe m_summen;
        private IEnumerable<ts_DataZulagen> m_zulagen;
        private DateTime m_anfangPlanungswoche;
        private ts_DataDienstplanEintragArt m_dpeArt;
        private IList<ts_DataArbeitsbereich> m_workAreas;

        private Dictionary<string, ts_DataAZTypen> m_shortCuts;
        private readonly ILog m_log;

        //Key: personnel parameter, Value: List of rules
        private Dictionary<ts_DataPersoParameter, IList<IDutyRosterEntryValidationRule>> m_validationsDictionary;

        //Filter, um Try outofrange zu laden
        private Zeitraum m_internalPeriod;

        /// <summary>
        /// Planungszeitraum für den Dienstplan.
        /// </summary>
        private Zeitraum m_period;

        private readonly Dictionary<ts_DataDienstplanEintrag, List<string>> m_warningsCache = new Dictionary<ts_DataDienstplanEintrag, List<string>>();
        private eSum m_ensuredLoadedSums;
        private bool m_isGroupingByWorkareaDisabled;

        private Dictionary<Zeitraum, ts_DataDutyRosterPeriod> m_dutyRosterPeriodsLookup;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DienstplanManager"/>-Klasse.
        /// </summary>
        /// <param name="department"></param>
        public DienstplanManager(ts_DataDienstplanArten department)
            : this(department, Dependency.Resolve<ILog>())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DienstplanManager"/>-Klasse.
        /// </summary>
        /// <param name="department"></param>
        /// <param name="log">The log.</param>
        public DienstplanManager(ts_DataDienstplanArten department, ILog log)
        {
            Requires.NotNull(log, "log");
            Requires.NotNull(department, "department");

            m_abteilung = department;
            m_log = log;
        }

        #region Props

        /// <summary>
        /// Holt den Planungszeitraum.
        /// </summary>
        public Zeitraum Period
        {
            get
            {
                return m_period;
            }
        }

        /// <summary>
        /// Holt die Anzahl der Tage, die in diesem Dienstplan bearbeitet werden können.
        /// </summary>
        public int NumTage
        {
            get
            {
                return m_period.NumDays;
            }
        }

        /// <summary>
        /// Setzt oder holt Optio
        /// </summary>
        public bool UseArbeitsbreichsfilter
        {
            get
            {
                // The getter returns true when a work-area filter is active, matching the
                // value passed to the setter.
                return m_workAreas != null;
            }
            set
            {
                // Clearing first means that setting false removes the filter, and setting true
                // without any valid saved id also leaves no filter.
                m_workAreas = null;
                if (value)
                {
                    var saves = ts_DataSetting_C.GetUserSetting("Dienstplan", "Abteilung(" + m_abteilung.DienstplanArtenID + ").Arbeitsbereiche", string.Empty);
                    // The saved setting may wrap its comma-separated ids in braces; unparsable ids
                    // and ids without a cached work area are skipped.
                    var modSaves = saves.Replace("{", string.Empty).Replace("}", string.Empty);
                    int workAreaId;
                    foreach (string savedid in modSaves.Split(','))
                    {
                        if (int.TryParse(savedid, out workAreaId))
                        {
                            var wa = ts_evt.BasicCache.GetDataByPK<ts_DataArbeitsbereich>(ts_BasicData.Arbeitsbereich, workAreaId);
                            if (wa != null)
                            {
                                if (m_workAreas == null)
                                {
                                    m_workAreas = new List<ts_DataArbeitsbereich>();
                                }
                                m_workAreas.Add(wa);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holt die Abteilung dieses Dienstplanes.
        /// </summary>
        public ts_DataDienstplanArten Department
        {
            get
            {
                return m_abteilung;
            }
        }

        /// <summary>
        /// Use <see cref="Department"/> instead.
        /// </summary>
        [Obsolete("use department instead")]
        public ts_DataDienstplanArten Abteilung
        {
            get
            {
                return Department;
            }
        }

        /// <summary>
        /// Holt die eigegebenen Vertäge für diesen Dienstplan.
        /// </summary>
        public ts_DataList<ts_DataPersContract> Contracts
        {
            get
            {
                if (m_contract == null)
                {
                    throw new NullReferenceException("Internal Data not loaded! Use LoadData first!");
                }
                return m_contract;
            }
        }

        /// <summary>
        /// Holt die eigegebenen Vertäge und die Sortierung für diesen Dienstplan.
        /// </summary>
        public ts_DataList<ts_DataPersContractPerso> ContractsPerso
        {
            get
            {
                if (m_contractPerso == null)
                {
                    throw new NullReferenceException("Internal Data not loaded! Use LoadData first!");
                }
                return m_contractPerso;
            }
        }

        /// <summary>
        /// Holt die eingegebenen Personen für diesen Dienstplan.
        /// </summary>
        public ts_DataList<ts_DataPersonal> Personen
        {
            get
            {
                // Built lazily from the contracts; a person with several contracts appears once.
                // It is reset by LoadData, so it follows the persons of the current load.
                return m_personal ?? (m_personal = new ts_DataList<ts_DataPersonal>(
                                                       m_contract.Select(n => n.Person).Distinct().ToArray()));
            }
        }

        /// <summary>
        /// Gets all shift types that will be shown for this department.
        /// </summary>
        /// <remarks>
        /// <para>Attention:</para><para>The results are cached for a specific duty roster instance.</para>
        /// </remarks>
        /// <value>The shift types.</value>
        public IEnumerable<ts_DataAZTypen> ShiftTypens
        {
            get
            {
                if (m_azTypen == null)
                {
                    LoadAzTypen();
                }

                return m_azTypen;
            }
        }

        /// <summary>
        /// Resets the shift types cache.
        /// </summary>
        public void ResetShiftTypesCache()
        {
            m_azTypen = null;
        }

        #endregion

        /// <summary>
        /// Gets or sets the summarize values that will be always loaded for duty roster shifts.
        /// </summary>
        /// <value>The ensured loaded sums.</value>
        public eSum EnsuredLoadedSums
        {
            get { return m_ensuredLoadedSums; }
            set { m_ensuredLoadedSums = value; }
        }

        /// <summary>
        /// Gets the shift from shortcut.
        /// </summary>
        /// <param name="shortcut">The shortcut.</param>
        /// <returns>found shift; <see langword="null"/> if there is no shift available for the <paramref name="shortcut"/>.</returns>
        private ts_DataAZTypen GetShiftFromShortcut(string shortcut)
        {
            if (string.IsNullOrEmpty(shortcut))
            {
                return null;
            }

            if (m_shortCuts == null)
            {
                m_shortCuts = GetShortcuts();
            }

            ts_DataAZTypen result;
            // Lookups are case-insensitive because keys are stored in lower case.
            m_shortCuts.TryGetValue(shortcut.ToLower(), out result);

            return result;
        }

        private Dictionary<string, ts_DataAZTypen> GetShortcuts()
        {
            var result = new Dictionary<string, ts_DataAZTypen>(20);

            // Keys are added in the order first letter, short name, full name, and TryAdd keeps
            // the first owner, so an earlier shift type keeps a shared first letter.
            foreach (var azTypen in ShiftTypens)
            {
                // ReSharper disable PossibleNullReferenceException
                AddShortcut(azTypen, azTypen.KurzBez.Left(1), result);
                // ReSharper restore PossibleNullReferenceException
                AddShortcut(azTypen, azTypen.KurzBez, result);
                AddShortcut(azTypen, azTypen.Name, result);
            }

            return result;
        }

        /// <summary>
        /// Applies the string.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <param name="shift">The shift.</param>
        /// <param name="value">The value.</param>
        /// <returns><see langword="true"/> if applied; else <see langword="false"/>.</returns>
        public bool ApplyString(ts_DataDienstplanEintrag entry, ts_Schicht? shift, string value)
        {
            if (!shift.HasValue)
            {
                return false;
            }

            Zeitraum? times = ts_DateTime.GetTimes(value);

            // Text that parses as times is applied as times; only otherwise is it tried as a
            // shortcut, so a shortcut that looks like a time is never used as a shortcut.
            if (!times.HasValue && GetShiftFromShortcut(value) != null)
            {
                return DutyRosterTools.ApplyShift(entry, GetShiftFromShortcut(value), shift.Value);
            }

            return times.HasValue && DutyRosterTools.ApplyTimes(entry, times.Value, shift.Value);
        }

        /// <summary>
        /// Adds the shortcut.
        /// </summary>
        /// <param name="azt">The azt.</param>
        /// <param name="shortcut">The shortcut.</param>
        /// <param name="list">The list.</param>
        private static void AddShortcut(ts_DataAZTypen azt, string shortcut, Dictionary<string, ts_DataAZTypen> list)
        {
            // Empty strings are skipped; a null shortcut reaches ToLower and throws.
            if (shortcut == string.Empty)
            {
                return;
            }
            list.TryAdd(shortcut.ToLower(), azt);
        }

        /// <summary>
        /// Holt die verfügbaren Zulagen für diese Abteilung.
        /// </summary>
        public IEnumerable<ts_DataZulagen> Zulagen
        {
            get
            {
                if (m_zulagen == null)
                {
                    LoadZulagen();
                }
                return m_zulagen;
            }
        }

        /// <summary>
        /// Holt den DienstplanEintragArt.
        /// </summary>
        public ts_DataDienstplanEintragArt ShiftDayPlan
        {
            get
            {
                return m_dpeArt;
            }
        }

        /// <summary>
        /// Gets a string with the short names of the work groups of the tasks at the date of the entry
        /// (only the work groups to print, each once).
        /// </summary>
        public static string GetWorkgroupString(IEnumerable<ts_DataBesetzungData> tasksIncome,
                                          ts_DataDienstplanEintrag scheduleEntry,
                                          IEnumerable<ts_DataABGruppe> workgroupsToPrint)
        {
            var allTaskForDay = tasksIncome.Where(a => a.Datum == scheduleEntry.Datum);

            return allTaskForDay
                .Where(wg => wg.Task != null && workgroupsToPrint.Contains(wg.Task.ABGruppe))
                .Select(t => t.Task.ABGruppe.ShortName)
                .JoinToString(", ", true, n => n);
        }

        /// <summary>
        /// Gets a string with all workgroups in the task at the specified date.
        /// </summary>
        /// <remarks>
        /// <para>Duplicates will not be displayed.</para>
        /// </remarks>
        /// <param name="tasksIncome">The tasksIncome that will be searched.</param>
        /// <param name="scheduleEntry">The date where the <paramref name="tasksIncome"/> will be filtered.</param>
        /// <param name="workgroupsToPrint">The workgroups that should be displayed.</param>
        /// <returns>string with all workgroups.</returns>
        public static string GetWorkgroupStringTaskName(IEnumerable<ts_DataBesetzungData> tasksIncome,
                                          ts_DataDienstplanEintrag scheduleEntry,
                                          IEnumerable<ts_DataABGruppe> workgroupsToPrint)
        {
            var allTaskForDay = tasksIncome.Where(a => a.Datum == scheduleEntry.Datum);

            return allTaskForDay
                .Where(wg => wg.Task != null && workgroupsToPrint.Contains(wg.Task.ABGruppe))
                .Select(t => t.Task.BesetzungStd.RolleKurz == string.Empty ? t.Task.ABGruppe.ShortName : t.Task.BesetzungStd.RolleKurz)
                .JoinToString(", ", true, n => n);
        }

        /// <summary>
        /// Gets a string containing the fist stage for each work group that has stages.
        /// </summary>
        /// <remarks>
        /// <para>Duplicates will not be displayed.</para>
        /// </remarks>
        /// <param name="tasksIncome">The tasksIncome that will be searched.</param>
        /// <param name="scheduleEntry">The date where the <paramref name="tasksIncome"/> will be filtered.</param>
        /// <param name="workgroupsToPrint">The workgroups that should be displayed.</param>
        /// <returns>string with all found stages.</returns>
        public static string GetWorkgroupStringTaskStage(IEnumerable<ts_DataBesetzungData> tasksIncome,
                                           ts_DataDienstplanEintrag scheduleEntry,
                                           IEnumerable<ts_DataABGruppe> workgroupsToPrint)
        {
            var allTaskForDay = tasksIncome.Where(a => a.Datum == scheduleEntry.Datum);

            return allTaskForDay
                .Where(wg => wg.Task != null && workgroupsToPrint.Contains(wg.Task.ABGruppe) && wg.Auff.Buehne != null)
                .Select(t => t.Auff.Buehne.ShortName)
                .JoinToString(", ", true, n => n);
        }

        /// <summary>
        /// Gets a string containing start time and stage for each work group that has
        /// a start time and a stage. Format &lt;starttime&gt; &lt;stage-short-name&gt;.
        /// </summary>
        /// <remarks>
        /// <para>Duplicates will not be displayed.</para>
        /// </remarks>
        /// <param name="tasksIncome">The tasksIncome that will be searched.</param>
        /// <param name="scheduleEntry">The date where the <paramref name="tasksIncome"/> will be filtered.</param>
        /// <param name="workgroupsToPrint">The workgroups that should be displayed.</param>
        /// <param name="format">The time format.</param>
        /// <returns>string with all found stages.</returns>
        public static string GetWorkgroupStringTaskTimeStage(IEnumerable<ts_DataBesetzungData> tasksIncome,
                                           ts_DataDienstplanEintrag scheduleEntry,
                                           IEnumerable<ts_DataABGruppe> workgroupsToPrint, ts_TimeFormat format)
        {
            var allTaskForDay = tasksIncome.Where(a => a.Datum == scheduleEntry.Datum);

            return allTaskForDay
                .Where(
                    wg =>
                    wg.Task != null && workgroupsToPrint.Contains(wg.Task.ABGruppe) && wg.Auff.Buehne != null)
                .Select(t => ts_DateTime.TimeFormat(t.Start, format) + " " + t.Auff.Buehne.ShortName)
                .JoinToString(", ", true, n => n);
        }

        /// <summary>
        /// Recalculates the work time.
        /// </summary>
        /// <param name="entries">The entries to recalculate.</param>
        public static void RecalculateWorkingTime(IEnumerable<ts_DataDienstplanEintrag> entries)
        {
            List<Exception> failures = null;
            foreach (ts_DataDienstplanEintrag dpe in entries)
            {
                // Each entry is recalculated and saved on its own; an exception or a failed save
                // on one is collected so the rest still get processed, and all are rethrown
                // afterwards.
                try
                {
                    dpe.BerechneStunden();
                    string meldung;
                    if (!dpe.Save(out meldung))
                    {
                        throw new ApplicationException(meldung);
                    }
                }
                catch (Exception ex) { (failures ?? (failures = new List<Exception>())).Add(ex); }
            }
            if (failures != null)
            {
                throw new AggregateException(failures);
            }
        }

        /// <summary>
        /// Indicates if the specified day is locked for editing.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <returns><see langword="true"/> if locked; else <see langword="false"/>.</returns>
        public bool IsLockedDay(DateTime day)
        {
            // Any entry type other than id 0 is treated as locked on every day.
            if (ShiftDayPlan.DienstplanEintragArtId != 0)
            {
                return true;
            }

            ts_DataDutyRosterPeriodStatus dutyRosterStatus = GetDutyRosterPeriodStatus(day);
            if (dutyRosterStatus != null && dutyRosterStatus.IsReadonlyStatus)
            {
                return true;
            }

            // Days up to and including the department's closed-month date cannot be edited.
            return day.Date <= m_abteilung.MonthClosedUntil;
        }

        /// <summary>
        /// Gets the duty roster period status.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <returns>found <see cref="ts_DataDutyRosterPeriodStatus"/> or <see langword="null"/> if there is none.</returns>
        public ts_DataDutyRosterPeriodStatus GetDutyRosterPeriodStatus(DateTime day)
        {
            // The lookup key is a one-day period, and the comparer matches any stored period that
            // overlaps it, so a day inside a roster period finds that period.
            ts_DataDutyRosterPeriod period = m_dutyRosterPeriodsLookup.GetOrDefault(new Zeitraum(day));
            if (period != null)
            {
                return period.Status;
            }
            return null;
        }

        /// <summary>
        /// Determines whether the specified contract is locked at the given day.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <param name="contract">The contract.</param>
        /// <returns><see langword="true"/> if locked; else <see langword="false"/>.</returns>
        public bool IsLocked(DateTime day, [NotNull] ts_DataPersContract contract)
        {
            Requires.NotNull(contract, "contract");
            if (IsLockedDay(day))
            {
                return true;
            }
            if (!ts_DataDienstplanEintrag.HasWriteAccess(contract, day))
            {
                return true;
            }
            if (!IsMatchingContract(contract, day))
            {
                return true;
            }

            return false;
        }

        #region Load

        /// <summary>
        /// Lädt die Daten für Dienstplan und Dienstplaneinträge.
        /// </summary>
        /// <param name="period">Der Zeitbereich für den die Daten geladen werden sollen.</param>
        /// <param name="art">Die Art der Dienstplaneinträge, die geladen werden sollen.</param>
        /// <param name="startSumWeek">Anfang der Woche, für die summiert werden soll.</param>
        /// <param name="preLoadSums">DIe Summen, die schon im vorhaus geladen werden sollen.</param>
        /// <param name="shiftFormulas">The shift formulas.</param>
        public void LoadData(Zeitraum period, ts_DataDienstplanEintragArt art, DateTime startSumWeek)
        {
            LoadData(period, art, startSumWeek, eSum.None, null, null);
        }

        public void LoadData(Zeitraum period, ts_DataDienstplanEintragArt art, DateTime startSumWeek, eSum preLoadSums, [CanBeNull] IEnumerable<IFormulaConfiguration> shiftFormulas = null)
        {
            LoadData(period, art, startSumWeek, preLoadSums, shiftFormulas, null);
        }

        /// <summary>
        /// Lädt die Verträge und Sortierung für den übergebenen Zeitraum.
        /// </summary>
        /// <remarks>
        /// Zwei Möglichkeiten sind möglich: Entweder es werden alle Verträge, zu denen der
        /// Benutzer zugriff hat eingelesen oder es werden nur die Verträge der übergeben workareas eingelesen.
        /// </remarks>
        /// <param name="period">Der zu untersuchende Zeitbereich.</param>
        /// <param name="art">Die Art der Dienstplaneinträge, die geladen werden sollen.</param>
        /// <param name="startSumWeek">Anfang der Woche, für die summiert werden soll.</param>
        /// <param name="preLoadSums">DIe Summen, die schon im vorhaus geladen werden sollen.</param>
        /// <param name="shiftFormulas">The shift formulas.</param>
        /// <param name="contracts">The contracts that should be loaded.</param>
        /// <param name="bonuses">The bonus entries that should be loaded for the duty roster.</param>
        public void LoadData(Zeitraum period, ts_DataDienstplanEintragArt art, DateTime startSumWeek, eSum preLoadSums, IEnumerable<IFormulaConfiguration> shiftFormulas, IEnumerable<ts_DataPersContractPerso> contracts, IEnumerable<ts_DataZulagen> bonuses = null)
        {
            // The summing week start must lie inside the period, otherwise the week index into the
            // matrix would fall outside the loaded days.
            if(!period.ContainsDate(startSumWeek, false))
            {
               throw new ArgumentException("\"anfangPlanungswoche\" muss sich in \"period\" befinden");
            }

            m_period = period;
            // The entries are loaded two days beyond each end of the planning period, so
            // rest-period and 24-hour checks on the first and last visible days find their
            // neighbours in memory; with a 1–30 March period, entries from 27 February to 1 April
            // are loaded.
            m_internalPeriod = new Zeitraum(period.Start.AddDays(-2), period.End.AddDays(2));
            m_dpeArt = art;

            // Anfang der Woche, für die Summiert wird, meist Montag, kann auch vor dem
            // Anfang des Planungszeitraumes liegen und beinhaltet die Summe für die nicht sichtbaren Tage
            m_anfangPlanungswoche = startSumWeek;

            m_shortCuts = null;
            m_azTypen = null;
            m_personal = null;

            if (contracts == null)
            {
                LoadVertraege(m_period);
            }
            else
            {
                // When contracts are passed in, they are taken as given; no department or
                // work-area filter is applied.
                m_contractPerso = new ts_DataList<ts_DataPersContractPerso>(contracts.ToArray());
                m_contract = new ts_DataList<ts_DataPersContract>(m_contractPerso.Array.Select(n => n.Vertrag).ToArray()); 
            }

            // Grouping by work area is turned off when every work area of the department has sort
            // -1; rows then carry no section start or end flags.
            m_isGroupingByWorkareaDisabled = Department.Arbeitsbereiche.All(c => c.Sort == -1);

            InitializeValidatingLookup(m_contractPerso.Array);

            m_zulagen = bonuses;

            // Entries need the contracts and work areas set above, and the sums and formulas built
            // after read the resulting matrix, so this order must be kept.
            LoadDienstplanEintraege(m_internalPeriod, art);
            LoadSummen(preLoadSums);

            LoadShiftFormulas(shiftFormulas);

            // Periods are loaded for the internal range, so IsLockedDay also answers for the two
            // extra days on each side.
            LoadDutyRosterPeriods(m_abteilung, m_internalPeriod);
        }

        private void LoadDutyRosterPeriods(ts_DataDienstplanArten department, Zeitraum period)
        {
            // Equality by overlap lets a one-day key hit its containing period. Such a comparer
            // has no consistent hash, so lookups depend on how DynamicEqualityComparer hashes
            // Zeitraum values.
            var zeitraumEqualityComparer = new DynamicEqualityComparer<Zeitraum>((p1, p2) => p1.OverlapsWith(p2));
            
            var drpData = new ts_DataDutyRosterPeriod_C(ts_evt.aktConnection, new[] { department }, period); 
            m_dutyRosterPeriodsLookup = drpData.ToDictionary(p => p.Period, zeitraumEqualityComparer);
        }

        public void LoadShiftFormulas(IEnumerable<IFormulaConfiguration> shiftFormulas, ts_DataPersContract contract = null)
        {
            if (shiftFormulas == null)
            {
                return;
            }

            var formulas = shiftFormulas.ToList();
            if (formulas.Count == 0)
            {
                return;
            }

            // Calculate results of the formula results
            Zeitraum calculationPeriod = new Zeitraum(m_anfangPlanungswoche, m_anfangPlanungswoche.AddDays(6));

            // Pre-Load the duty roster entries
            int indexMo = calculationPeriod.Start.Subtract(m_internalPeriod.Start).Days;
            Dictionary<ts_DataPersContract, ts_DataDienstplanEintrag[]> rows;

            // With a single contract only its row is recalculated, and the formulas are not reset,
            // so the results of other contracts stay; without one, every row is used and all
            // formulas start from scratch.
            if (contract != null)
            {
                rows = new Dictionary<ts_DataPersContract, ts_DataDienstplanEintrag[]>()
                           {
                               {contract, m_dienstplan.GetRow(contract).GetRawDataRange(indexMo, indexMo + 6)}
                           };
            }
            else
            {
                rows = m_contract
                    .ToDictionary(
                        n => n,
                        n => m_dienstplan.GetRow(n).GetRawDataRange(indexMo, indexMo + 6));

                formulas.ForEach(n => n.Formula.Reset());
            }
            

            var calculationModel = new ShiftEntryFormulaCalculationModel(calculationPeriod,
                m_dpeArt, rows, m_summen.ColosePeriods);
            foreach (IFormulaConfiguration configuration in formulas)
            {
                configuration.Formula.Calculate(calculationModel, configuration.FormulaParameter);
            }
        }

        /// <summary>
        /// Builds one rule list per distinct personnel parameter among the loaded contracts.
        /// Parameters without policies get no entry, so lookups must use TryGetValue.
        /// </summary>
        private void InitializeValidatingLookup(IEnumerable<ts_DataPersContractPerso> contracts)
        {
            m_validationsDictionary = new Dictionary<ts_DataPersoParameter, IList<IDutyRosterEntryValidationRule>>();

            var personalParams = contracts.Select(c => c.Vertrag.ContractType.PersoParameter).Distinct();
            foreach (ts_DataPersoParameter persoParameter in personalParams)
            {
                var policySettings = persoParameter.PolicySettings;
                if (policySettings == null || policySettings.Policies == null || policySettings.Policies.Count == 0)
                {
                    continue;
                }

                // Initialize the zone managers
                var list = new List<IDutyRosterEntryValidationRule>();
                foreach (var zone in policySettings.Policies)
                {
                    var validationRule = Dependency.Resolve<IDutyRosterEntryValidationRule>(zone.ValidationRuleId);

                    IDutyRosterEntryValidationRuleConfiguration validationRuleParameter = null;
                    if (validationRule.ConfigurationType != null)
                    {
                        // Stored XML configuration is read into the rule's configuration type;
                        // when it yields null, the rule's default configuration is used instead.
                        validationRuleParameter = (IDutyRosterEntryValidationRuleConfiguration)Jalbeno.Framework.Tools.ts_Serialization.DeserializeFromXmlString(validationRule.ConfigurationType, zone.ValidationRuleConfiguration) ?? validationRule.GetNewConfigurationData();
                    }

                    validationRule.Initialize(this, validationRuleParameter);
                    list.Add(validationRule);
                }

                m_validationsDictionary.Add(persoParameter, list);
            }
        }

        private void LoadDienstplanEintraege(Zeitraum period, ts_DataDienstplanEintragArt art)
        {
            m_planEintraege = new ts_DataDienstplanEintrag_C(
                ts_evt.aktConnection,
                new DienstplanFilter(period)
                {
                    DienstplanEintragArt = art,
                    Contracts = m_contract.Array,
                    WorkAreas = m_workAreas
                });

            m_dienstplan = new Dienstplan(period, m_contract.Array);
            // Dienstplaneinträge initialisieren
            foreach (var grouping in from n in m_planEintraege group n by n.VertragsNr)
            {
                // Every loaded entry must belong to a loaded contract; the dictionary lookup
                // throws otherwise.
                ts_DataPersContract contract = m_contract.Dictonary[grouping.Key];
                // Entries get the same contract instance as the matrix rows, so identity-based
                // lookups and the per-contract invalidation in Save match.
                grouping.ForEach(n => n.Vertrag = contract);
                m_dienstplan.AddEintraege(contract, grouping.ToArray());
            }
        }

        #endregion

        /// <summary>
        /// Gibt den DienstplaneintragEintrag für den angegebenen Vertrage/Tag
        /// zurück. Wenn <paramref name="addNew"/> <see langword="true"/> ist,
        /// wird gegebenenfalls ein neuer mit dem angegebenen DienstplanEintragArt
        /// hinzugefügt.
        /// </summary>
        /// <param name="vertrag">Der Vertrag, für den der DienstplanEintrag gesucht wird.</param>
        /// <param name="datum">Das Datum zu jenem der DienstplanEintrag gesucht wird.</param>
        /// <param name="addNew"><see langword="true"/> wenn neue DienstplanEinträge hinzugefügt werden sollen,
        /// <see langword="false"/> wenn keine neuen hinzugefügt werden sollen.</param>
        /// <returns>Den passenden <see cref="ts_DataDienstplanEintrag"/>, wurder keiner gefunden eine neue Instanz mit dem angegebenen DienstplanEintragArt.</returns>
        public ts_DataDienstplanEintrag GetDienstplanEintrag(ts_DataPersContract vertrag, DateTime datum, bool addNew)
        {
            if (m_dienstplan == null) throw new NullReferenceException("Internal Data not loaded! Use LoadData first!");
            // Dates outside the contract or outside its department assignment return null even
            // when addNew is true.
            if (!IsMatchingContract(vertrag, datum))
            {
                return null;
            }

            ts_DataDienstplanEintrag result = m_dienstplan.GetEintrag(vertrag, datum);
            if (result == null && addNew)
            {
                // A new entry is only added to the matrix here; it is not saved until Save runs.
                result = m_planEintraege.GetNew();
                result.Vertrag = vertrag;
                result.DienstplaneintragArt = ShiftDayPlan;
                result.Datum = datum;
                m_dienstplan.AddEintrag(result);
            }
            return result;
        }

        /// <summary>
        /// Gibt den DienstplaneintragEintrag für den angegebenen Vertrage/Tag
        /// zurück, wenn nicht vorhanden wird <see langword="null"/> zurückgegeben.
        /// </summary>
        /// <param name="vertrag">Der Vertrag, für den der DienstplanEintrag gesucht wird.</param>
        /// <param name="datum">Das Datum zu jenem der DienstplanEintrag gesucht wird.</param>
        /// <returns><see langword="null"/> if not found; else the searched instance.</returns>
        [CanBeNull]
        public ts_DataDienstplanEintrag GetDienstplanEintrag(ts_DataPersContract vertrag, DateTime datum)
        {
            return GetDienstplanEintrag(vertrag, datum, false);
        }

        #region Schichtanwesenheiten

        /// <summary>
        /// Gets the duty roster entries by schedule start.
        /// </summary>
        /// <param name="datumVonZeit">The datum von zeit.</param>
        /// <returns>found <see cref="ts_DataDienstplanEintrag"/> instances with the specified time; or empty array if there is none.</returns>
        public ts_DataDienstplanEintrag[] GetEintraegeByDateAndShiftStart(DateTime datumVonZeit)
        {
            return m_planEintraege.Where(a => (a.V1withDate == datumVonZeit) || (a.V2withDate == datumVonZeit) || (a.V3withDate == datumVonZeit)).ToArray();
        }

        /// <summary>
        /// Gets the dienstplan eintraege.
        /// </summary>
        /// <returns>List&lt;ts_DataDienstplanEintrag&gt;.</returns>
        public IEnumerable<ts_DataDienstplanEintrag> GetEintraege()
        {
            return m_planEintraege;
        }

        /// <summary>
        /// Gets the duty roster entries by schedule end.
        /// </summary>
        /// <param name="datumBisZeit">The date to filter by schedule end.</param>
        /// <returns>found <see cref="ts_DataDienstplanEintrag"/> instances that have a schedule end equal <paramref name="datumBisZeit"/>; or empty array if there is none.</returns>
        public ts_DataDienstplanEintrag[] GetEintraegeByDateAndShiftEnd(DateTime datumBisZeit)
        {
            return m_planEintraege.Where(a => (a.B1withDate == datumBisZeit) || (a.B2withDate == datumBisZeit) || (a.B3withDate == datumBisZeit)).ToArray();
        }

        #endregion

        #region GetZeile

        /// <summary>
        /// Gets the duty roster row.
        /// </summary>
        /// <param name="vertrag">The contract.</param>
        /// <returns><see cref="DienstplanZeile"/>.</returns>
        [Obsolete("use GetDutyRosterRow instead")]
        public DienstplanZeile GetDienstplanZeile(ts_DataPersContract vertrag)
        {
            return (DienstplanZeile)GetDutyRosterRow(vertrag);
        }

        /// <summary>
        /// Gets the duty roster row.
        /// </summary>
        /// <param name="vertrag">The contract.</param>
        /// <returns><see cref="DienstplanZeile"/>.</returns>
        public IDutyRosterRow GetDutyRosterRow(ts_DataPersContract vertrag)
        {
            if (m_dienstplan == null)
            {
                throw new NullReferenceException("Internal Data not loaded! Use LoadData first!");
            }

            MatrixplanRow<ts_DataPersContract, DateTime, ts_DataDienstplanEintrag> dpz = m_dienstplan.GetRow(vertrag);
            // The offset 2 skips the extra days loaded before the period, so column 0 of the row
            // is the period's first day.
            var result = new DienstplanZeile(dpz, m_summen, 2, NumTage);

            if (m_isGroupingByWorkareaDisabled)
            {
                return result;
            }

            // find out section start / end
            if (dpz.RowIndex == 0)
            {
                result.IsStartOfSection = true;
            }
            else if (dpz.RowIndex > 0)
            {
                ts_DataPersContract oldContract = m_dienstplan.GetContract(dpz.RowIndex - 1);
                if (result.Vertrag.ContractPerso.Arbeitsbereich != oldContract.ContractPerso.Arbeitsbereich)
                {
                    result.IsStartOfSection = true;
                }
            }

            if (dpz.RowIndex == m_dienstplan.NumVertraege - 1)
            {
                result.IsEndOfSection = true;
            }
            else if (dpz.RowIndex < m_dienstplan.NumVertraege - 1)
            {
                ts_DataPersContract newContract = m_dienstplan.GetContract(dpz.RowIndex + 1);

                if (result.Vertrag.ContractPerso.Arbeitsbereich != newContract.ContractPerso.Arbeitsbereich)
                {
                    result.IsEndOfSection = true;
                }
            }

            return result;
        }

        #endregion

        #region Save

        private bool co_PerformReject(object sender,
                                      Jalbeno.Framework.PerformActionEventArgs<ts_DataDienstplanEintrag> e)
        {
            // Locked entries count as rejected without touching them.
            if (e.Data.IsLocked) return true;

            try
            {
                e.Data.RejectChanges();
                return true;
            }
            catch (Exception ex)
            {
                m_log.Error(m=> m(Resources.DienstplanManager_PerformRejectFailedError), ex);
                return false;
            }
        }       

        /// <summary>
        /// Checks the rest time to the day before and the day after. When the contract's parameters
        /// set RuhezeitFrei and a neighbouring or the own day carries a free time account not
        /// calculated by the day-plan formula, the rest time is also checked across that free day
        /// against the entry one further on. Neighbours outside the loaded matrix are read from the
        /// database.
        /// </summary>
        private void CheckNightSleepTime(ts_DataDienstplanEintrag eintrag, IList<string> errorLog)
        {
            var persoParameter = eintrag.Vertrag.ContractType.PersoParameter;
            // day before
            var eintragBeforeDay = GetDienstplanEintragOutOfRange(eintrag.Vertrag, eintrag.Datum.AddDays(-1));
            if (eintragBeforeDay != null)
            {
                CheckNightSleepTime(eintragBeforeDay, eintrag, errorLog);

                // 1. Tag einer freien Sperrzeit freihaben
                if (persoParameter.RuhezeitFrei) 
                { 
                    // wenn die Sperrzeit freisetzt, wird an diesem Tag nicht mehr gearbeitet
                    // daher wird auf die Sperrzeit summiert
                    if (eintragBeforeDay.Azt1 != null
                        && eintragBeforeDay.Azt1.TimeAccount.IsFree
                        && eintragBeforeDay.Azt1.TimeAccount.Formula != ts_DataZeitkonten.eFormula.DayPlanFormelCalc)
                    {
                        // also pruefen auf Einhaltung mehrerer Tagessperrzeiten
                        var before2RestTime = GetDienstplanEintragOutOfRange(eintrag.Vertrag, eintrag.Datum.AddDays(-2));
                        CheckNightSleepAndFreeTime(before2RestTime, eintrag, errorLog);
                    }
                }
            }

            // day after
            var eintragAfterDay = GetDienstplanEintragOutOfRange(eintrag.Vertrag, eintrag.Datum.AddDays(1));
            if (eintragAfterDay != null)
            {
                CheckNightSleepTime(eintrag, eintragAfterDay, errorLog);

                // 1. Tag einer freien Sperrzeit freihaben
                if (persoParameter.RuhezeitFrei) 
                { 
                    // wenn die Sperrzeit freisetzt, wird an diesem Tag nicht mehr gearbeitet
                    // daher wird auf die Sperrzeit summiert
                    if (eintragAfterDay.Azt1 != null
                        && eintragAfterDay.Azt1.TimeAccount.IsFree
                        && eintragAfterDay.Azt1.TimeAccount.Formula != ts_DataZeitkonten.eFormula.DayPlanFormelCalc)
                    {
                        // The free day follows the entry, so the rest time is measured from this
                        // entry to the entry two days later.
                        var after2RestTime = GetDienstplanEintragOutOfRange(eintrag.Vertrag, eintrag.Datum.AddDays(2));
                        CheckNightSleepAndFreeTime(eintrag, after2RestTime, errorLog);
                    }
                }
            }

            if (persoParameter.RuhezeitFrei) 
            { 
                if(eintrag.Azt1 != null
                    && eintrag.Azt1.TimeAccount.IsFree
                    && eintrag.Azt1.TimeAccount.Formula != ts_DataZeitkonten.eFormula.DayPlanFormelCalc)
                {
                    // When this entry itself is the free day, the gap spans from the day before to
                    // the day after, and both must exist.
                    if(eintragBeforeDay != null && eintragAfterDay != null)
                    {
                        CheckNightSleepAndFreeTime(eintragBeforeDay, eintragAfterDay, errorLog);
                    }
                }        
            }

            // The blocks are gathered in day order (before, own, after), which keeps them sorted
            // by start as CheckWorkingTime requires.
            if (persoParameter.Check24HourMaxWorkingTime)
            {
                var shifts = new List<ts_DataDienstplanEintrag.WorkTimeBlock>();

                // eintrag before day
                if (eintragBeforeDay != null)
                {
                    shifts.AddRange(eintragBeforeDay.GetWorkBlocks());
                }

                // eintrag
                shifts.AddRange(eintrag.GetWorkBlocks());

                // eintrag after day
                if (eintragAfterDay != null)
                {
                    shifts.AddRange(eintragAfterDay.GetWorkBlocks());
                }

                CheckWorkingTime(shifts, persoParameter.MaxWorkingTime, errorLog);
            }
        }

        /// <summary>
        /// Checks the 24 hours long window for working time violations.
        /// </summary>
        /// <param name="shifts">The shifts to be checked.</param>
        /// <param name="maxWorkingMinutes">The parameter maximum daily working time in minutes.</param>
        /// <param name="errorLog">The error log.</param>
        public static void CheckWorkingTime(IList<ts_DataDienstplanEintrag.WorkTimeBlock> shifts, int maxWorkingMinutes, IList<string> errorLog)
        {
            bool alreadyError = false;

            // by shift starts
            for (int i = 0; i < shifts.Count - 1; i++)
            {
                var period = new Zeitraum(shifts[i].Start, shifts[i].Start.AddHours(24.0));

                int overlapping = shifts[i].PaidWorkTime;

                for (int j = i + 1; j < shifts.Count; j++)
                {
                    // Blocks are in time order, so once one starts at or after the window end no
                    // later block can fall inside it.
                    if (shifts[j].Start >= period.End)
                    {
                        break; // nothing of interested
                    }

                    if (shifts[j].End <= period.End)
                    {
                        overlapping += shifts[j].PaidWorkTime;
                    }
                    else
                    {
                        // A block that runs past the window end adds only its minutes inside the
                        // window; a block from 20:00 to 04:00 against a window ending at 02:00
                        // adds 360 minutes, not its full paid time.
                        overlapping += shifts[j].Period.OverlapsMinutesWith(period);
                    }
                }

                if (maxWorkingMinutes < overlapping)
                {
                    alreadyError = true;
                    errorLog.Add(string.Format(
                        Resources.DienstplanManager_CheckWorkingTimein24h, period.Start,
                        overlapping.ToHourString(), maxWorkingMinutes.ToHourString()));
                }
            }

            // The backward pass runs only when the forward pass found nothing, so one overrun does
            // not produce the same message twice from both directions.
            if (alreadyError)
            {
                return; // only one error per shifts
            }

            // by shift ends
            for (int i = shifts.Count - 1; i > 0; i--)
            {
                var period = new Zeitraum(shifts[i].End.AddHours(-24.0), shifts[i].End);

                int overlapping = shifts[i].PaidWorkTime;

                for (int j = i - 1; j >= 0; j--)
                {
                    // Scanning backwards, a block that ends at or before the window start means no
                    // earlier block can reach into the window.
                    if (shifts[j].End <= period.Start)
                    {
                        break; // nothing of interested
                    }

                    if (shifts[j].Start > period.Start)
                    {
                        overlapping += shifts[j].PaidWorkTime;
                    }
                    else
                    {
                        // A block that begins at or before the window start adds only its overlap
                        // minutes; the strict comparison above puts a block starting exactly on
                        // the window start into this branch.
                        overlapping += shifts[j].Period.OverlapsMinutesWith(period);
                    }
                }

                if (maxWorkingMinutes < overlapping)
                {
                    errorLog.Add(string.Format(
                        Resources.DienstplanManager_CheckWorkingTimein24h, period.Start,
                        overlapping.ToHourString(), maxWorkingMinutes.ToHourString()));
                }
            }
        }

        /// <summary>
        /// Inside the loaded matrix the entry comes from memory, including unsaved edits; outside
        /// it a single-day query runs for that contract and the current entry type, returning null
        /// when no row exists.
        /// </summary>
        private ts_DataDienstplanEintrag GetDienstplanEintragOutOfRange(ts_DataPersContract contract, DateTime date)
        {
            if (m_dienstplan.ContainsDay(date))
            {
                return GetDienstplanEintrag(contract, date);
            }

            // otherwise load the database data
            return new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new Jalbeno.DataClasses.Perso.DienstplanFilter(new Zeitraum(date, date))
                                                                          {
                                                                              DienstplanEintragArt = ShiftDayPlan,
                                                                              Contract = contract
                                                                          }).FirstOrDefault();
        }

        private void CheckNightSleepTime(ts_DataDienstplanEintrag eintrag1, ts_DataDienstplanEintrag eintrag2, IList<string> errorLog)
        {
            // if both shifts have a work time defintion
            if (eintrag1.HasArbeitszeit() && eintrag2.HasArbeitszeit())
            {
                DateTime timeWork1End = eintrag1.GetLatestBis().Value;
                DateTime timeWork2Start = eintrag2.GetFirstVon().Value;
                int sperrzeit = eintrag1.Vertrag.ContractType.PersoParameter.
                    NightTimeSleepMinutes;

                // Rest is taken from the nightly rest minutes of the first entry's parameters; a
                // shift ending at 22:00 with 660 minutes requires the next start no earlier than
                // 09:00.
                if (timeWork1End.AddMinutes(sperrzeit) > timeWork2Start)
                {
                    errorLog.Add(string.Format(Resources.DienstplanManager_RestPeriodRuleBrokenError, sperrzeit.ToHourString(), timeWork1End.ToShortTimeString(), timeWork2Start.ToShortTimeString()));
                }
            }
        }

        private void CheckNightSleepAndFreeTime(ts_DataDienstplanEintrag eintrag1, ts_DataDienstplanEintrag eintrag2, IList<string> errorLog)
        {
            // Either neighbour may be missing or have no working time, for example when the day
            // two away has no stored entry; then there is no gap to measure.
            if(eintrag1 == null || !eintrag1.HasArbeitszeit() || eintrag2 == null || !eintrag2.HasArbeitszeit())
            {
                return;
            }

            DateTime timeWork1End = eintrag1.GetLatestBis().Value;
            DateTime timeWork2Start = eintrag2.GetFirstVon().Value;
            
            // translate into nights
            int sperrzeit = eintrag1.Vertrag.ContractType.PersoParameter.NightTimeSleepMinutes
                + (1 * 24 * 60);

            if (timeWork1End.AddMinutes(sperrzeit) > timeWork2Start)
            {
                errorLog.Add(string.Format(Resources.DienstplanManager_RestPeriodOnFreeDayRuleBrokenError, sperrzeit.ToHourString(), timeWork1End.ToShortTimeString(), timeWork2Start.ToShortTimeString()));
            }
        }

        /// <summary>
        /// Saves all indirect - save without the dataset!
        /// </summary>
        /// <param name="entries">The entries.</param>
        /// <returns>if the entry was dirty before.</returns>
        public bool Save([NotNull] IEnumerable<ts_DataDienstplanEintrag> entries)
        {
            bool result = false;
            HashSet<ts_DataPersContract> contracts = entries.Where(e => e != null).Select(e => e.Vertrag).ToHashSet();

            var objsToInvalidate = m_warningsCache.Keys.Where(e => contracts.Contains(e.Vertrag)).ToList();
            foreach (var dpe in objsToInvalidate)
            {
                m_warningsCache.Remove(dpe);
            }

            IList<ICheckObjects> cos = new List<ICheckObjects>();
            foreach (ts_DataDienstplanEintrag dpe in entries)
            {
                if (dpe == null ||dpe.IsLocked)
                {
                    continue;
                }
                
                // check here for warnings, unless applied
                var errorLog = new List<string>(10);
                dpe.BerechneStunden(errorLog);
                CheckNightSleepTime(dpe, errorLog);

                string warningUnpaidBonus = GetBonusDeleteMessage(dpe);

                // Without a ValidationError subscriber, entries are saved even when warnings
                // exist. With a subscriber, entries that have warnings are gathered and handed
                // over, and are saved or rolled back only through the apply or reject callbacks.
                if (ValidationError != null && (errorLog.Count > 0 || warningUnpaidBonus != null))
                {
                    CheckObject co = new CheckObject(dpe, dpe.Vertrag.PersonName + " - " + dpe.Datum.ToShortDateString(), true);

                    foreach (string error in errorLog)
                    {
                        co.AddWarning(error);
                    }

                    if (warningUnpaidBonus != null)
                    {
                        co.AddWarning(warningUnpaidBonus);
                    }

                    co.PerformApply += CoPerformApply;
                    co.PerformReject += co_PerformReject;

                    cos.Add(co);
                }
                else
                {
                    // Entries without warnings are saved directly, but only when dirty; the return
                    // value reports whether at least one was saved this way. Entries held for
                    // confirmation do not count.
                    if (dpe.IsDirty)
                    {
                        CoPerformApply(null, new Jalbeno.Framework.PerformActionEventArgs<ts_DataDienstplanEintrag>(dpe));
                        result = true;
                    }
                }
            }

            if (ValidationError != null && cos.Count > 0)
            {
                // The handler is raised once for the whole batch, not per entry.
                ValidationError(this, new ValidationErrorEventArgs(cos));
            }

            return result;
        }

        [CanBeNull]
        private string GetBonusDeleteMessage([NotNull] ts_DataDienstplanEintrag t)
        {
            // A stored entry whose working time was removed still carries presence bonuses; the
            // user is warned that these will be dropped. New entries and entries with working time
            // produce no message.
            if (!t.IsNew && !t.HasArbeitszeit())
            {
                var bonusNames = t.ZulagenWert.Where(n => n.Zulage.IsPresenceBonus).JoinToString(", ",
                                                                                          n => n.Zulage.Name);
                if (!string.IsNullOrEmpty(bonusNames))
                {
                    return string.Format(Resources.DienstplanManager_GetBonusDeleteMessage, bonusNames);
                }
            }

            return null;
        }

        /// <summary>
        /// Saves the specified entry.
        /// </summary>
        /// <param name="eintrag">The eintrag.</param>
        public void Save([NotNull] ts_DataDienstplanEintrag eintrag)
        {
            Requires.NotNull(eintrag, "eintrag");

            Save(new[] { eintrag });
        }

        /// <summary>
        /// Sets the earliest shift for a entry.
        /// </summary>
        /// <param name="dpe">The duty roster entry.</param>
        public void SetEarliestShift(ts_DataDienstplanEintrag dpe)
        {
            var preDpe = GetDienstplanEintrag(dpe.Vertrag, dpe.Datum.AddDays(-1));

            if (preDpe != null)
            {
                dpe.GetWorkShift(ts_Schicht.Schicht2).ClearShift();
                dpe.GetWorkShift(ts_Schicht.Schicht3).ClearShift();

                DateTime? workShiftEnd = preDpe.GetLatestBis();

                if (workShiftEnd.HasValue)
                {
                    int maxWorkingMinutes =
                        dpe.Vertrag.ContractPerso.WorkingMinutesByDateOrMaxIfEmpty(dpe.Datum);

                    // Nothing is set when the contract yields no working minutes or the entry has
                    // no pause, so a zero-hour contract keeps its times.
                    if (maxWorkingMinutes > 0 && !dpe.NoPause)
                    {
                        var breaks = dpe.Vertrag.ContractType.PersoParameter.BreakRulesSettings.Break;

                        foreach (Jalbeno.DataClasses.Perso.ts_DataPersoParameter.Break breakS in breaks)
                        {
                            // Each break rule whose threshold is passed lengthens the shift by its
                            // duration, so the planned paid time fits after breaks; with 480
                            // minutes and rules after 360 (30 min) and 540 (15 min), only the
                            // first applies and the shift lasts 510 minutes.
                            if (maxWorkingMinutes > breakS.AfterWorkingMinutes)
                            {
                                maxWorkingMinutes += breakS.DurationMinutes;
                            }
                        }

                        // The earliest start is the previous day's last end plus the nightly rest,
                        // so the new shift never breaks the rest rule against the day before.
                        dpe.V1 = workShiftEnd.Value.AddMinutes(dpe.Vertrag.ContractType.PersoParameter.NightTimeSleepMinutes);

                        dpe.B1 = dpe.V1.Value.AddMinutes(maxWorkingMinutes);
                    }
                }
            }
        }

        private bool CoPerformApply(object sender,
                                    Jalbeno.Framework.PerformActionEventArgs<ts_DataDienstplanEintrag> e)
        {
            // Locked or unchanged entries count as handled, so callers never see a failure for
            // them.
            if (e.Data.IsLocked || !e.Data.IsDirty) return true;
            string s;

            // copy work time over contract bounds (not sure if this is used from clients anymore)
            if (e.Data.Vertrag.Person.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.Subunternehmen && // event AS
                e.Data.Vertrag.ContractPerso.CopyShiftToContracts != null)
            {
                foreach (ts_DataPersContract p in e.Data.Vertrag.ContractPerso.CopyShiftToContracts)
                {
                    ts_DataDienstplanEintrag eigeneDpe = GetDienstplanEintrag(p.ContractPerso.Vertrag, e.Data.Datum, true);
                    if (eigeneDpe != null)
                    {
                        // A target entry is overwritten only if it is new or still equal to the
                        // source's original values, so edits made directly on the target are kept;
                        // it is saved and its sums refreshed either way.
                        if (eigeneDpe.IsNew
                            || e.Data.CompareOriginalValueWith(eigeneDpe))
                        {
                            eigeneDpe.ApplyDataFrom(e.Data);
                        }
                        eigeneDpe.Save(out s);
                        m_summen.Refresh(eigeneDpe.Vertrag);
                        OnEintragSaved(eigeneDpe);
                    }
                }
            }

            // The source is saved after its copies, and sums are refreshed per contract so totals
            // follow the saved state.
            e.Data.Save(out s);
            m_summen.Refresh(e.Data.Vertrag);
            OnEintragSaved(e.Data);
            return true;
        }

        #endregion

        #region Schichtanwesenheiten

        /// <summary>
        /// Holt den Inhalt der Anwesenheitsmatrix. Der Bereich der Anwesenheitsmatrix enthält bis 7 Tage vor und 7 Tage nach
        /// dem Planungszeitraum.
        /// </summary>
        /// <returns>Den Inhalt der Matrix.</returns>
        public Schichtanwesenheitsplan GetSchichtanwesenheiten()
        {
            return new Schichtanwesenheitsplan(this);
        }

        #endregion

        #region Zulagenplan

        /// <summary>
        /// Gets a instance of <see cref="ZulagenManager"/> for the specified day.
        /// </summary>
        public ZulagenManager GetZulagenManager(DateTime day)
        {
            return new ZulagenManager(this, day);
        }

        #endregion

        /// <summary>
        /// Holt die Dienstplanspalte für den angegebenen Tag.
        /// </summary>
        /// <param name="tag">Der Tag der Spalte.</param>
        /// <returns>Eine neue Instanz der <see cref="DienstplanSpalte"/>-Klasse.</returns>
        public DienstplanSpalte GetDienstplanSpalte(DateTime tag)
        {
            return new DienstplanSpalte(m_dienstplan.GetColumn(tag));
        }

        /// <summary>
        /// Berechnet die Summen neu.
        /// </summary>
        /// <param name="esum">Die Summen, die schon im vorhaus geladen werden sollen.</param>
        public void LoadSummen(eSum esum)
        {
            // Ende der Planungswoche anfang + 6 Tage = gesamt 7 Tage, die bei der Summation beachtet werden sollen
            DateTime bis = m_anfangPlanungswoche.AddDays(6);

            // Sums set in EnsuredLoadedSums are always added to the requested ones.
            if (m_ensuredLoadedSums != 0)
            {
                esum = (eSum)esum.SetFlaggs(m_ensuredLoadedSums);
            }

            m_summen = new DienstplanSummenListe(Department, m_contract, esum, bis, ShiftDayPlan, false, new YearMonth());
        }

        /// <summary>
        /// Gets the warnings that will be displayed for the specified duty roster entry or
        /// <see langword="null"/> if there are no warnings.
        /// </summary>
        /// <remarks>
        /// <para>The calculated results are cached and the cache will be updated on next
        /// call of this method only.</para>
        /// </remarks>
        /// <param name="dpe">The duty roster entry.</param>
        /// <returns>list with all warnings or <see langword="null"/> if there are no warnings.</returns>
        public IList<string> GetWarnings([NotNull] ts_DataDienstplanEintrag dpe)
        {
            Requires.NotNull(dpe, nameof(ts_DataDienstplanEintrag));

            // optimization: do not calculate when object hasn't changed
            if (!dpe.IsNew && !dpe.IsDirty)
            {
                List<string> cachedWarnings;
                if (m_warningsCache.TryGetValue(dpe, out cachedWarnings))
                {
                    return cachedWarnings;
                }
            }

            var errors = new List<string>();

            // parameters when the sub row changes for a day.
            var personalParams = dpe.Vertrag.ContractType.PersoParameter;

            // check work time and breaks when work shifts are defined
            if (dpe.HasArbeitszeit()) // only directly work shifts have to have rules
            {
                var workShifts = ts_DataDienstplanEintrag.GetShiftData(dpe);
                ts_DataDienstplanEintrag.CheckShiftOrder(errors, workShifts);
                var workBlocks = ts_DataDienstplanEintrag.GetWorkBlocks(personalParams, workShifts, dpe.NoPause);
                ts_DataDienstplanEintrag.CheckShiftTimes(errors, workBlocks, personalParams);
                ts_DataDienstplanEintrag.CheckShiftDuration(errors, dpe.WorkingMinutes, personalParams);
                CheckNightSleepTime(dpe, errors);
            }

            // policy validations performed all the time - this is the same place where groups are calculated => fast
            IList<IDutyRosterEntryValidationRule> zoneManager;
            // Policy rules are looked up by the contract's personnel parameter; parameters without
            // policies have no key and add no warnings.
            if (m_validationsDictionary.TryGetValue(personalParams, out zoneManager))
            {
                foreach (IDutyRosterEntryValidationRule rule in zoneManager)
                {
                    var ruleResult = rule.ValidateEntry(dpe);
                    if (!ruleResult.Success)
                    {
                        errors.Add(ruleResult.Message);
                    }
                }
            }

            // save checked results
            if (!dpe.IsNew && !dpe.IsDirty)
            {
                m_warningsCache.Add(dpe, errors);
            }

            return errors;
        }

        /// <summary>
        /// Gets a contract tooltip for the specified date.
        /// </summary>
        /// <param name="contractPerso">The contract.</param>
        /// <param name="date">The date.</param>
        /// <returns>try string.</returns>
        public static string GetToolTip(ts_DataPersContractPerso contractPerso, DateTime date)
        {
            ts_DataPersContract contract = contractPerso.Vertrag;
            string startEndText = "{0}\n" + Resources.DienstplanManager_PersonalNo + "\t{1}\n{2}\t" + Resources.DienstplanManager_Position + " {3}\n" + Resources.DienstplanManager_Contract + "\t{4} ({5:N2}%)";
                              
            string result = string.Format(startEndText, contract.Person.Fullname.AddWithBrackets(contract.ContractDescription), contract.Person.PersonnelNo, contractPerso.Arbeitsbereich.Bezeichnung, contractPerso.PersSort, contract.ContractType.Name.AddWithBrackets(contract.ContractType.PersoParameter.Name), contractPerso.WorkingPercentByDate(date));

            // contract Period
            result = result.Add(Resources.DienstplanManager_GetToolTip_ContractPeriod, "\n");

            string period = string.Empty;
            // A contract with neither start nor end is shown as permanent; with only one bound,
            // only that bound is shown.
            if (contract.Von == null && contract.Bis == null)
            {
                period = Resources.DienstplanManager_GetToolTip_Permanent;
            }
            else
                if (contract.Von != null && contract.Bis != null)
            {
                period = contract.Von.Value.ToShortDateString() + " - " + contract.Bis.Value.ToShortDateString();
            }
            else
                if (contract.Von != null)
            {
                period = Resources.DienstplanManager_GetToolTip_From.AddWithSpace(contract.Von.Value.ToShortDateString());
            }
            else
                if (contract.Bis != null)
            {
                period = Resources.DienstplanManager_GetToolTip_Until.AddWithSpace(contract.Bis.Value.ToShortDateString());
            }

            result = result.Add(period, "\t");

            // production
            result = result.Add(contract.ContractRolle.Where(n => n.Production != null).JoinToString("/", n => n.Production.Titel), "\n" + Resources.DienstplanManager_GetToolTip_Production + "\t");

            return result;
        }

        #region PrivateHelpers

        /// <summary>
        /// Lädt die Verträge und Sortierung für den übergebenen Zeitraum.
        /// </summary>
        /// <remarks>
        /// Zwei Möglichkeiten sind möglich: Entweder es werden alle Verträge, zu denen der
        /// Benutzer zugriff hat eingelesen oder es werden nur die Verträge der übergeben workareas eingelesen.
        /// </remarks>
        /// <param name="period">Der zu untersuchende Zeitbereich.</param>
        private void LoadVertraege(Zeitraum period)
        {
            var filter = new ContractFilter
                         {
                             Period = period,
                             OnlyMainDepartment = false
                         };

            // With a work-area filter only contracts of those areas load; otherwise all contracts
            // of the department.
            if (m_workAreas != null)
            {
                filter.Workareas = m_workAreas;
            }
            else
            {
                filter.Department = m_abteilung;
            }

            var pers = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
            pers.LoadPersonen(true);
            m_contractPerso = new ts_DataList<ts_DataPersContractPerso>(
                pers.LoadPersoContract(true).OrderBy(n => n.SortKey).ToArray());

            // One contract can have several sort rows, so contracts are made distinct.
            m_contract = new ts_DataList<ts_DataPersContract>(m_contractPerso.Select(cp => cp.Vertrag).Distinct().ToArray());
        }       

        private void LoadAzTypen()
        {
            // first condition: ShowInDienstplanArtenID equal to the department => shown
            // second condition: shift group set and equal to the department shift group => shown
            // third condition: neither a department nor a shift group set => shown
            m_azTypen = ts_evt.BasicCache.GetData_C<ts_DataAZTypen_C>(ts_BasicData.AzTyp)
                .Where(a => (a.ShowInDienstplanArtenID == m_abteilung.DienstplanArtenID && a.ShowInDienstplanArtenID != null)
                            || (a.DPGruppenID != 0 && a.DPGruppenID == m_abteilung.DPGruppenID)
                            || ((a.ShowInDienstplanArtenID == null || a.ShowInDienstplanArtenID == 0) && a.DPGruppenID == 0)).ToArray();
        }

        /// <summary>
        /// Lädt die Zulagen.
        /// </summary>
        private void LoadZulagen()
        {
            try
            {
                m_zulagen = new ts_DataZulagen_C(ts_evt.aktConnection, m_abteilung);
            }
            catch (Exception ex)
            {
                m_log.Error(m=> m(Resources.DienstplanManager_LoadBonusesFailed), ex);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Called when an entry is saved.
        /// </summary>
        protected virtual void OnEintragSaved(ts_DataDienstplanEintrag eintrag)
        {
            if (EintragSaved != null)
            {
                DienstplanEventArgs e = new DienstplanEventArgs(eintrag);
                EintragSaved(this, e);
            }
        }

        /// <summary>
        /// Called when an entry is deleted.
        /// </summary>
        protected virtual void OnEintragDeleted(ts_DataDienstplanEintrag eintrag)
        {
            if (EintragDeleted != null)
            {
                DienstplanEventArgs e = new DienstplanEventArgs(eintrag);
                EintragDeleted(this, e);
            }
        }

        /// <summary>
        /// Indicates if the specified contract contains the field <paramref name="datum"/>.
        /// </summary>
        /// <param name="vertrag">The contract to be used for validation.</param>
        /// <param name="datum">The date to be validated.</param>
        /// <returns><see langword="true"/> if match; else <see langword="false"/>.</returns>
        public bool IsMatchingContract([NotNull] ts_DataPersContract vertrag, DateTime datum)
        {
            Requires.NotNull(vertrag, nameof(vertrag));

            if (m_dienstplan == null)
            {
                throw new NullReferenceException("Internal Data not loaded! Use LoadData first!");
            }

            // Dates outside the contract's own period never match.
            if (!vertrag.Period.ContainsDate(datum, false))
            {
                return false;
            }

            //first case: contract is marked by workability manager test
            if (vertrag.HasContractPerso)
            {
                var contractPerso = vertrag.ContractPerso;
                // A main work-area assignment in this department matches on any date within the
                // contract; secondary assignments match only within their own period.
                if (contractPerso != null && contractPerso.IsMainWorkArea && contractPerso.Arbeitsbereich.DienstplanArten == Department)
                {
                    return true;
                }

                if (vertrag.ContractsPerso.Any(con2 => con2.Arbeitsbereich.DienstplanArten == Department &&
                                                       con2.IsMainWorkArea == false &&
                                                       con2.WorkAreaPeriod.ContainsDate(datum, false)))
                {
                    return true;
                }

                return false;
            }

            // second case: no contract is marked
            return true;
        }

        /// <summary>
        /// Occurs when a <see cref="ts_DataDienstplanEintrag"/> was saved.
        /// </summary>
        public event EventHandler<DienstplanEventArgs> EintragSaved;

        /// <summary>
        /// Occurs when a <see cref="ts_DataDienstplanEintrag"/> was deleted.
        /// </summary>
        public event EventHandler<DienstplanEventArgs> EintragDeleted;

        /// <summary>
        /// Raised by this instances when a validation error is raised.
        /// </summary>
        public event ValidationErrorEventHandler ValidationError;

        #endregion
    }
}
