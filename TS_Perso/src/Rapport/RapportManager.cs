/*
 * Builds one report matrix per contract and month from duty roster entries, monthly time-account
 * values and cast shifts, then turns the matrices into bonus entries. Contracts and ReportPeriod
 * feed three lazy caches: the distinct report layouts of the contracts, the distinct time accounts
 * used by layout columns, and the matrices loaded on the first read of Rapporte. Setting either
 * input clears all three caches. LoadData first works out one widened load range per month through
 * InitializePeriod and ExpandPeriodForWorkTimePeriodBonus. It then queries roster entries and
 * casts once for the union of these ranges, and filters them per month and contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.TimeAccountSettings;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Rapport.Formulas;

namespace Jalbeno.Perso.Rapport
{
    public class RapportManager : IRapportManager
    {
        private ReportPeriod m_reportPeriod;
        /// <summary>
        /// Null until Rapporte is first read; LoadData fills it and leaves it sorted by the
        /// person's search name.
        /// </summary>
        private IList<RapportMatrix> m_rapporte;
        private IList<ts_DataPersContract> m_contracts;
        private List<ts_DataRapport> m_raports;
        /// <summary>
        /// Derived from RaportLayout, so it is cleared together with m_raports.
        /// </summary>
        private IList<ts_DataZeitkonten> m_timeAccounts;

        public RapportManager([NotNull]ReportPeriod reportPeriod, [NotNull]IList<ts_DataPersContract> contracts)
        {
            Requires.NotNull(reportPeriod, "reportPeriod");
            Requires.NotNull(contracts, "contracts");

            m_contracts = contracts;
            m_reportPeriod = reportPeriod;
        }

        /// <summary>
        /// Leaves both inputs null. Contracts and ReportPeriod must be set before Rapporte,
        /// RaportLayout or TimeAccounts is read, because LoadData checks both with
        /// Requires.NotNull.
        /// </summary>
        public RapportManager()
        {
            
        }

        [NotNull]
        public IList<RapportMatrix> Rapporte
        {
            get
            {
                    // Loaded only once; it is reloaded only after a setter has called Clear.
                    if (m_rapporte == null)
                    {
                            LoadData();
                    }

                    return m_rapporte;
            }
        }

        [NotNull]
        public IList<ts_DataRapport> RaportLayout
        {
            get
            {
                // The layout cache is reset by Clear, so after Contracts is replaced it is
                // rebuilt from the new contract list.
                if(m_raports == null)
                {
                    // Contracts whose parameter sets point to the same report definition
                    // contribute it only once, because of Distinct.
                    m_raports =
                        m_contracts.Select(n => n.ContractType.PersoParameter.Rapport).Distinct().ToList();
                }
                return m_raports;
            }
        }

        public IList<ts_DataZeitkonten> TimeAccounts
        {
            get
            {
                if(m_timeAccounts == null)
                {
                    // Flattens the columns of every layout and keeps those bound to a time
                    // account. An account used in several columns or layouts appears once.
                    m_timeAccounts = RaportLayout.SelectMany(n => n.RapportSpalte).Where(n => n.Zeitkonto != null).Select(n => n.Zeitkonto).Distinct().ToList();
                }
                return m_timeAccounts;
            }
        }

        [NotNull]
        public IList<ts_DataPersContract> Contracts
        {
            get { return m_contracts; }
            // Both setters clear every cache, including the layouts, even when only the period
            // changes.
            set
            {
                m_contracts = value;
                Clear();
            }
        }

        [NotNull]
        public ReportPeriod ReportPeriod
        {
            get { return m_reportPeriod; }
            set
            {
                m_reportPeriod = value;
                Clear();
            }
        }

        /// <summary>
        /// Drops the loaded reports, the report layouts and the derived time accounts so all are
        /// rebuilt for the new input on next access.
        /// </summary>
        private void Clear()
        {
            m_rapporte = null;
            m_raports = null;
            m_timeAccounts = null;
        }

        /// <summary>
        /// Emits one BonusFee per cost-unit value of every column of every matrix. The column
        /// supplies the time account and wage type; the value supplies cost unit, activity, period,
        /// amount and note. Reading Rapporte here triggers loading if nothing is cached.
        /// </summary>
        public IList<IRoleBonusFee> GetBonus()
        {
            IList<IRoleBonusFee> changes = new List<IRoleBonusFee>();

            foreach(var trapport in Rapporte)
            {
                var rapport = trapport;
                for(int i = 0; i < trapport.Spalten.Length; i++)
                {
                    // The loop index is copied so that the lambda captures this iteration's column
                    // rather than the shared loop variable.
                    var index = i;
                    var value = trapport.GetCostUnitValue(i);
                    changes.AddRange(value.Select(n => new BonusFee(
                                                           rapport.Contract,
                                                           rapport.Spalten[index].Zeitkonto,
                                                           n.CostUnit,
                                                           n.Activity,
                                                           rapport.Spalten[index].WageType,
                                                           n.Period,
                                                           n.Value,
                                                           n.Note
                                                           ))); 
                }
            }

            return changes;
        }

        /// <summary>
        /// Returns the range of data to load for one month and passes back through visiblePeriod
        /// the range the report shows. The visible range is fixed before the day padding and the
        /// account-period extensions are applied, so it is never widened by them.
        /// </summary>
        private Zeitraum InitializePeriod(bool forceFullMonth, YearMonth yearMonth, out Zeitraum visiblePeriod)
        {
            Zeitraum generalPeriod;

            // True when any account has WoAbrechnung set and a formula other than
            // GarantiestunTimeAccountW. forceFullMonth or containsLessenThanFour later force it to
            // true.
            bool containsWoAbrechnung = TimeAccounts.Any(a => a.WoAbrechnung && a.Formula != ts_DataZeitkonten.eFormula.GarantiestunTimeAccountW);
            // Only evaluated as true when no such WoAbrechnung account exists and some account
            // uses FehlzeitAbrechnen.
            bool containsLessenThanFour = !containsWoAbrechnung && TimeAccounts.Any(a => a.Formula == ts_DataZeitkonten.eFormula.FehlzeitAbrechnen);

            containsWoAbrechnung |= forceFullMonth;
            containsWoAbrechnung |= containsLessenThanFour;
            
            // By default the load range starts two days before the chosen month range and does not
            // extend after it.
            int additionalDaysBefore = 2;
            int additionalDaysAfter = 0;

            bool containsNotWoAbrechnung = TimeAccounts.Any(a => !a.WoAbrechnung);

            if (containsWoAbrechnung && additionalDaysBefore < 7)
            {
                // Checks every parameter set in the basic cache, not only those of the current
                // contracts; a single nach_Monatsende set raises the look-back to seven days.
                if(ts_evt.BasicCache.GetData_C<ts_DataPersoParameter_C>(ts_BasicData.PersoPara).Any(a => a.GarantiestundenE == ts_DataPersoParameter.ts_UeberStdZu.nach_Monatsende))
                {
                    additionalDaysBefore = 7;
                }
            }

            // Accounts with one of these formulas but a settings object of another type are left
            // out of these lists and do not affect the range.
            var extentionaryOfWorkWeekModel = TimeAccounts.Where(a => a.Formula == ts_DataZeitkonten.eFormula.PeriodOfWorkWeek && a.Settings as ExtensionOfWorkWeekSettings != null).ToList();
            var periodOfWorkModel = TimeAccounts.Where(ta => ta.Formula == ts_DataZeitkonten.eFormula.PeriodOfWork && ta.Settings as WorkTimeInPeriodSettings != null).ToList();
            var periodOfPlusMinusHoursModel = TimeAccounts.Where(ta => ta.Formula == ts_DataZeitkonten.eFormula.PlusMinusHoursInPeriod && ta.Settings as PlusMinusHoursInPeriodFormulaParameter != null).ToList();

            // Work-week extension accounts look a configured number of days back and ahead, so the
            // load range grows by the largest of these on both sides. Example: if the largest is 5
            // while the default days before are 7, the range starts 7 days early and ends 5 days late.
            var maxDays = extentionaryOfWorkWeekModel.Count == 0? 0 : extentionaryOfWorkWeekModel.Max(n => ((ExtensionOfWorkWeekSettings)n.Settings).GetNumberOfDays());

            additionalDaysBefore = Math.Max(additionalDaysBefore, maxDays);
            additionalDaysAfter = Math.Max(additionalDaysAfter, maxDays);

            // Example: with no time accounts at all and forceFullMonth false, both flags are false
            // and the final else gives the plain month. With forceFullMonth true and no accounts,
            // containsNotWoAbrechnung is false, so the third branch gives GetZeitraum(true).
            // Mixing WoAbrechnung and other accounts starts at GetFirstDate(true) but still ends
            // at the month's last date.
            if(containsWoAbrechnung == false && containsNotWoAbrechnung != false)
            {
                generalPeriod = yearMonth.GetZeitraum();
            }
            else if(containsWoAbrechnung && containsNotWoAbrechnung != false)
            {
                generalPeriod = new Zeitraum(yearMonth.GetFirstDate(true), yearMonth.GetLastDate());
            }
            else if(containsWoAbrechnung && !containsNotWoAbrechnung)
            {
                generalPeriod = yearMonth.GetZeitraum(true);
            }
            else
            {
                generalPeriod = yearMonth.GetZeitraum();
            }

            // With a FehlzeitAbrechnen account the report shows the plain month even though the
            // loaded range may follow the flagged variant.
            if (containsLessenThanFour)
            {
                visiblePeriod = yearMonth.GetZeitraum();
            }
            else
            {
                visiblePeriod = generalPeriod;
            }

            // Example: a plain month from the 1st to the 31st with two days before and none after
            // becomes the 30th of the previous month through the 31st.
            generalPeriod = new Zeitraum(generalPeriod.Start.AddDays(additionalDaysBefore*-1), generalPeriod.End.AddDays(additionalDaysAfter));

            // Only the start moves: the earliest start among all PeriodOfWork and
            // PlusMinusHoursInPeriod account periods wins if it is earlier, and the end is kept.
            foreach (var timeAccount in periodOfWorkModel)
            {
                var zeitaccountPeriod = WorktimeInPeriodReportFormula.GetPeriod(yearMonth, timeAccount);
                generalPeriod = new Zeitraum(zeitaccountPeriod.Start < generalPeriod.Start ? zeitaccountPeriod.Start : generalPeriod.Start, generalPeriod.End);
            }

            foreach (var timeAccount in periodOfPlusMinusHoursModel)
            {
                var zeitaccountPeriod = PlusMinusHoursInPeriodFormula.GetPeriod(yearMonth, timeAccount);
                generalPeriod = new Zeitraum(zeitaccountPeriod.Start < generalPeriod.Start ? zeitaccountPeriod.Start : generalPeriod.Start, generalPeriod.End);
            }

            return generalPeriod;
        }

        /// <summary>
        /// Loads the contracts of the given departments for the whole month, matched only through
        /// their main department, with contract details and persons loaded. The collection itself
        /// is returned as the list.
        /// </summary>
        public static IList<ts_DataPersContract> GetContractsByDepartments([NotNull]IEnumerable<ts_DataDienstplanArten> departments, YearMonth period)
        {
            Requires.NotNull(departments, "departments");

            var contractFilter = new ContractFilter
                {
                    Period = period.GetZeitraum(),
                    Departments = departments,
                    OnlyMainDepartment = true
                };

            var dataContractCCollection = new ts_DataPersContract_C(ts_evt.aktConnection, contractFilter);
            dataContractCCollection.LoadPersoContract();
            dataContractCCollection.LoadPersonen();
            return dataContractCCollection;
        }

        private Zeitraum ExpandPeriodForWorkTimePeriodBonus(YearMonth yearMonth, Zeitraum period)
        {
            if(yearMonth.IsEmpty)
            {
                return period;
            }
            // Only contracts on the nach_160_Std model with a defined cycle can extend the range.
            var thresholdModelContracts = Contracts.Where(c => c.ContractType.PersoParameter.GarantiestundenE == ts_DataPersoParameter.ts_UeberStdZu.nach_160_Std && c.ContractPerso.IsZyklusDefined).ToList();

            if(!thresholdModelContracts.Any())
            {
                return period;
            }

            // Only the first ThresholdBonus column across all layouts is used. Its account's
            // WoAbrechnung flag chooses the month range for every contract below.
            var thresholdBonus = RaportLayout.SelectMany(n => n.RapportSpalte).FirstOrDefault(n => n.InAccount != null && n.InAccount.Formula == ts_DataZeitkonten.eFormula.ThresholdBonus);
            if(thresholdBonus == null)
            {
                return period;
            }
            
            var yearMonthZeitraum = yearMonth.GetZeitraum(thresholdBonus.InAccount.WoAbrechnung);
            
            foreach (var contract in thresholdModelContracts)
            {
                var cycle = contract.ContractPerso.Zyklus;
                // The offset is the position inside the cycle minus one, which gives the number of
                // weeks already used before the month starts.
                var historyEntryOffset = WorkingTimeModelTools.GetZyklusOffset(yearMonthZeitraum.Start, cycle.ZyklusWochen.Count, contract.ContractPerso.ZyklusWo) - 1;
                // Extension happens only when the rest of the cycle, counted in days, ends before the
                // month does; a zero offset means the cycle starts at the month start.
                var deficitDaysFillMonth = (cycle.ZyklusWochen.Count - historyEntryOffset) * 7 < yearMonthZeitraum.NumDays;
                if (deficitDaysFillMonth && historyEntryOffset > 0)
                {
                    // Example: a 4-week cycle with offset 2 leaves (4 - 2) * 7 = 14 days, fewer
                    // than a 30-day month. The start moves 14 days before the month start, unless
                    // the period already starts earlier.
                    var start = yearMonthZeitraum.Start.AddDays(-historyEntryOffset * 7);
                    start = start < period.Start? start : period.Start;
                    period = new Zeitraum(start, period.End);
                }
            }

            return period;
        }

        /// <summary>
        /// Fills m_rapporte in two passes. The first pass computes the union of all months' load
        /// ranges for the database queries; the second pass repeats the per-month range calculation
        /// to filter the loaded data per contract.
        /// </summary>
        private void LoadData()
        {
            Requires.NotNull(m_reportPeriod, "reportPeriod");
            Requires.NotNull(m_contracts, "contracts");

            // Any layout with FreieTage forces the month-level range in InitializePeriod through
            // its forceFullMonth parameter.
            var loadZyklus = RaportLayout.Any(c => c.FreieTage);

            // Capacity is contracts times months, or contracts alone for a free period.
            var months = m_reportPeriod.IsPeriodMonth? m_reportPeriod.PeriodMonth.GetTotalMonth(): 1;
            m_rapporte = new List<RapportMatrix>(m_contracts.Count * months);

            // A free period queries time-account month values with a PeriodMonth built from two
            // default months.
            var periodMonth = m_reportPeriod.IsPeriodMonth ? m_reportPeriod.PeriodMonth : new PeriodMonth(default(YearMonth), default(YearMonth));

            var zeitkontoMonat_C = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, m_contracts, periodMonth);

            Zeitraum periodToLoad;
            YearMonth[] yearMonths;

            // Each month's padded and cycle-extended range is merged, so one roster query and one
            // cast query cover all months.
            if (m_reportPeriod.IsPeriodMonth)
            {
                yearMonths = m_reportPeriod.PeriodMonth.GetYearMonthList();
                periodToLoad = default(Zeitraum);

                foreach (var yearMonth in yearMonths)
                {
                    Zeitraum visiblePeriod;
                    var p = InitializePeriod(loadZyklus, yearMonth, out visiblePeriod);
                    periodToLoad = periodToLoad.Expand(ExpandPeriodForWorkTimePeriodBonus(yearMonth, p));
                }
            }
            else
            {
                periodToLoad = m_reportPeriod.Period;
                // A single empty YearMonth lets the per-month loop below run once for the free
                // period. ExpandPeriodForWorkTimePeriodBonus then returns the period unchanged
                // because the month is empty.
                yearMonths = new[] {new YearMonth()};
            }

            var dataDienstplanEintragCCollection = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(periodToLoad)
                {
                    Contracts = m_contracts
                });
            dataDienstplanEintragCCollection.LoadZulagen();

            // Casts are fetched only for contracts whose parameters use WorkflowReport. If there
            // are none, or no ICastService is registered, casts stays null and no matrix gets
            // cast-based entries.
            var contracts = m_contracts.Where(c => c.ContractType.PersoParameter.ZeitkontoBerechnungE == ts_DataPersoParameter.ZeitkontoBerechnung.WorkflowReport).ToList();
            var persons = contracts.Select(c => c.Person).ToList();
            IList<CastShift> casts = null;
            if(persons.Count > 0)
            {
                var castFilter = new CastFilter
                    {
                        Period = periodToLoad,
                        Persons = persons,
                        PreloadPersons = true
                    };

                var datas = new ts_DataBesetzungData_C(ts_evt.aktConnection, castFilter).OrderBy(c => c.Start);
                ICastService service;
                if (Dependency.TryResolve(out service))
                {
                    casts = service.GetCastShifts(datas).Values.ToList();
                }
            }



            foreach (YearMonth yearMonth in yearMonths)
            {
                Zeitraum periodToFilter;
                Zeitraum visiblePeriod;

                if (m_reportPeriod.IsPeriodMonth)
                {
                    // Gives the same range as in the first pass, because the inputs are the same;
                    // the visible range comes from it.
                    var zeitraum = InitializePeriod(loadZyklus, yearMonth, out visiblePeriod);
                    periodToFilter = zeitraum;
                }
                else
                {
                    var zeitraum = m_reportPeriod.Period;
                    periodToFilter = zeitraum;
                    visiblePeriod = zeitraum;
                }

                var enlargedPeriod = ExpandPeriodForWorkTimePeriodBonus(yearMonth, periodToFilter);

                RapportForwards rapportForwards = null;

                if (m_reportPeriod.IsPeriodMonth)
                {
                    // Forwards exist only for month reports and stay null for a free period.
                    rapportForwards = RapportForwards.GetRepportForwards(m_contracts, RaportLayout, yearMonth, true);
                }

                foreach (var contract in m_contracts)
                {
                    Zeitraum thisPeriod = contract.Period;


                    // A contract that does not overlap the visible range gets no matrix for this
                    // month.
                    if (!visiblePeriod.OverlapsWith(thisPeriod, PeriodComparisonType.Overlaps)) continue;

                    // Clips the contract period to the enlarged range. Example: a contract running
                    // all year and an enlarged range from the 27th of the previous month to the
                    // month end gives exactly that range. A contract starting on the 10th keeps
                    // the 10th.
                    if (enlargedPeriod.Start > thisPeriod.Start) thisPeriod = new Zeitraum(enlargedPeriod.Start, thisPeriod.End);

                    // The end is clipped only when the enlarged end is not before the contract
                    // start, so a period that starts after the enlarged range keeps its own end.
                    if (enlargedPeriod.End < thisPeriod.End && enlargedPeriod.End >= thisPeriod.Start) thisPeriod = new Zeitraum(thisPeriod.Start, enlargedPeriod.End);

                    IDataDienstplanEintrag[] dutyEntriesOfPerson =
                        dataDienstplanEintragCCollection.Where(n => 
                            n.VertragsNr == contract.VertragsNr && 
                            n.Datum >= thisPeriod.Start && 
                            n.Datum <= thisPeriod.End).OrderBy(n => n.Datum).ToArray();

                    // Month values are matched by contract number and by this month; for a free
                    // period this is the empty YearMonth.
                    var dataContractZeitkontoCCollection =
                        zeitkontoMonat_C.Where(n => n.VertragsNr == contract.VertragsNr && n.YearMonth == yearMonth).ToArray();

                    CastShift[] castShiftsOfPerson = null;

                    
                    if (casts != null)
                    {
                        var productions =
                            contract.GetAssignedProductions(thisPeriod).SelectMany(
                                s => s.ProductionParts).Select(p => p.ChildProduction)
                                .ToHashSet();
                        // A cast counts when it belongs to the person and its date lies in the
                        // clipped range. It must also meet one of three conditions: the contract
                        // has no assigned productions, its piece is one of them, or its piece has
                        // a child part that is one of them.
                        castShiftsOfPerson = casts.Where(c => c.Person == contract.Person &&
                            c.Activity.Datum >= thisPeriod.Start && c.Activity.Datum <= thisPeriod.End &&
                            (productions == null || productions.Count == 0 ||
                            productions.Contains(c.Activity.Stueck) ||
                            c.Activity.Stueck.ProductionParts.Any(p => productions.Contains(p.ChildProduction)))).ToArray();
                    }
                    if (castShiftsOfPerson != null && castShiftsOfPerson.Length > 0)
                    {
                        dutyEntriesOfPerson = CreateCastBasedDutyEntries(dutyEntriesOfPerson, castShiftsOfPerson).ToArray();
                    }

                    m_rapporte.Add(new RapportMatrix(thisPeriod, yearMonth, dutyEntriesOfPerson, contract, dataContractZeitkontoCCollection, rapportForwards, visiblePeriod));
                    
                }
            }
            // LINQ OrderBy is stable, so matrices with the same search name keep their
            // month-then-contract insertion order.
            m_rapporte = new List<RapportMatrix>(m_rapporte.OrderBy(n => n.Contract.Person.Suchname));
        }

        //replaces working plan duty entries that have casts on the same day by cast based entries and adds entries for the remaining casts grouped by day
        [NotNull]
        private IEnumerable<IDataDienstplanEintrag> CreateCastBasedDutyEntries([NotNull]IDataDienstplanEintrag[] dutyEntriesOfPerson, [NotNull]CastShift[] castShiftsOfPerson)
        {
            Requires.NotNull(dutyEntriesOfPerson, "dutyEntriesOfPerson");
            Requires.NotNull(castShiftsOfPerson, "castShiftsOfPerson");

            // A copy of the casts, so matched ones can be removed without touching the caller's
            // array.
            var castHashSet = castShiftsOfPerson.ToHashSet();
            var arbeitsplan = ts_DataDienstplanEintragArt_C.GetArbeitsplan();

            foreach (var dutyEntry in dutyEntriesOfPerson)
            {
                if(dutyEntry.DienstplaneintragArt != arbeitsplan)
                {
                    yield return dutyEntry;
                    continue;
                }

                // Matching is by calendar day: a cast belongs to an entry when its start date
                // equals the entry date.
                var castsOfDutyEntry = castHashSet.Where(c=>c.Start.Date == dutyEntry.Datum).ToArray();
                if(castsOfDutyEntry.Length == 0)
                {
                    yield return dutyEntry;
                    continue;
                }

                var castEntry = new DutyRosterEntryForCast(dutyEntry, castsOfDutyEntry);
                // Removing the matched casts uses each cast only once. A second work-plan entry on
                // the same day finds none left and passes through unchanged.
                castsOfDutyEntry.ForEach(cs=>castHashSet.Remove(cs));
                yield return castEntry;

            }

            if (castHashSet.Count == 0)
                yield break;

            // Leftover casts form one entry per start day with no underlying duty entry. These
            // days are appended after all original entries, so the output is not re-sorted by
            // date.
            var groupedCasts = castHashSet.GroupBy(cs => cs.Start.Date);
            foreach (var castsOfDay in groupedCasts)
            {
                yield return new DutyRosterEntryForCast(null, castsOfDay.ToArray());

            }
        }
    }
}
