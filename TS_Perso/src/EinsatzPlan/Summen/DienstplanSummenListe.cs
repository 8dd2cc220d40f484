/*
 * Computes schedule sums for each employment contract up to a given date and returns them through
 * GetSum. The constructor first fixes two end dates: untilDate itself, and a week end that is
 * untilDate when it is a Sunday and otherwise comes from GetLastWeekday. It then fills
 * m_colosePeriods with one PeriodMonth per year-close type, either from fixFrom or from the
 * department's closing records. Refresh then calls Load for each requested eSum. Load picks a
 * loader class and passes it the close period of the governing time account and a range from
 * PeriodFor, and the loader writes into the shared SummenMatrix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    #region Summenliste

    /// <summary>
    /// Summenliste für alle Mitarbeiter mit allen geforderten Summen
    /// </summary>
    public class DienstplanSummenListe
    {
        /// <summary>
        /// Week end date. Week-settled accounts and the fixed-length ranges in PeriodFor end on
        /// this date, and LoadClosePeriods looks up closing records with it.
        /// </summary>
        private readonly DateTime m_endSundayDateWeek;
        /// <summary>
        /// Holds untilDate unchanged. Ranges for accounts not settled weekly (WoAbrechnung false)
        /// end on this date.
        /// </summary>
        private readonly DateTime m_endDateMonth;
        
        /// <summary>
        /// Each account is resolved from the basic cache by its formula and may be null. Load then
        /// skips the sums governed by that account, and GetPeriodByAccount returns a default
        /// Zeitraum.
        /// </summary>
        private readonly ts_DataZeitkonten m_overtime;
        private readonly ts_DataZeitkonten m_free;
        private readonly ts_DataZeitkonten m_holiday;
        private readonly ts_DataZeitkonten m_bankHoliday;
        private readonly ts_DataZeitkonten m_jubilee;
        private readonly ts_DataZeitkonten m_sick;

        private readonly ts_DataDienstplanArten m_department;

        private readonly ts_DataList<ts_DataPersContract> m_contracts;
        /// <summary>
        /// Maps each year-close type from the basic cache to its period. Load and
        /// GetPeriodByAccount index it with account.YearCloseType, so a type that is not a key
        /// makes the Dictionary indexer throw.
        /// </summary>
        private Dictionary<ts_DataYearCloseType, PeriodMonth> m_colosePeriods;
        private readonly ts_DataDienstplanEintragArt m_eintragArt;
        /// <summary>
        /// The requested flags split into single values. Refresh loads them in this order, and they
        /// also define the SummenMatrix columns.
        /// </summary>
        private readonly eSum[] m_geladeneSummen;
        private readonly bool m_forwardIfLastDayOfPeriod;

        /// <summary>
        /// Holds the same eleven formulas that GetEsumByTimeAccount maps to a sum other than _nil.
        /// </summary>
        public static HashSet<ts_DataZeitkonten.eFormula> SupportedFormulas
        {
            get;
            private set;
        }

        /// <summary>
        /// Shared store of SumItems per contract and eSum. Every loader in Load writes into it, and
        /// GetSum reads from it.
        /// </summary>
        private readonly SummenMatrix m_summen;

        static DienstplanSummenListe()
        {
            SupportedFormulas = new HashSet<ts_DataZeitkonten.eFormula>
            {
                ts_DataZeitkonten.eFormula.Ueberstunden,
                ts_DataZeitkonten.eFormula.WochenSoll,
                ts_DataZeitkonten.eFormula.Urlaub,
                ts_DataZeitkonten.eFormula.Krankheit,
                ts_DataZeitkonten.eFormula.Jubilaeum,
                ts_DataZeitkonten.eFormula.Freizeit,
                ts_DataZeitkonten.eFormula.Feiertage,
                ts_DataZeitkonten.eFormula.Anwesenheit,
                ts_DataZeitkonten.eFormula.Nachtarbeit,
                ts_DataZeitkonten.eFormula.StundenJahresSchuld,
                ts_DataZeitkonten.eFormula.TageJahresSchuld,
            };

        }

        /// <summary>
        /// Convenience overload. Each account is mapped to its eSum, _nil results are dropped, and
        /// the rest are OR-ed into one flag value starting from _nil. Accounts with the Urlaub and
        /// Krankheit formulas, for example, give Urlaub|Krank. No mapped accounts leaves _nil, so
        /// nothing is loaded. It uses the Arbeitsplan entry type and does not move forward at the
        /// end of a period.
        /// </summary>
        public DienstplanSummenListe([NotNull] ts_DataDienstplanArten department, [NotNull] IEnumerable<ts_DataPersContract> contracts,
            IEnumerable<ts_DataZeitkonten> accounts, DateTime untilDate, YearMonth fixFrom = new YearMonth())
            : this(department, new ts_DataList<ts_DataPersContract>(contracts.ToArray()), accounts.Select(GetEsumByTimeAccount).Where(s => s != eSum._nil).Aggregate(eSum._nil, (current, s) => (eSum)current.SetFlagg(s)), untilDate, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), false, fixFrom)
        {
        }

        public DienstplanSummenListe([NotNull] ts_DataDienstplanArten department, [NotNull] ts_DataList<ts_DataPersContract> contracts, eSum summen, DateTime untilDate, [NotNull] ts_DataDienstplanEintragArt eintragArt, bool forwardIfLastDayOfPeriod, YearMonth fixFrom = new YearMonth())
        {
            // These checks run before any field is assigned, so a null argument fails before the
            // cache lookups and loading start.
            Requires.NotNull(eintragArt, "eintragArt");
            Requires.NotNull(contracts, "contracts");
            Requires.NotNull(department, "department");
            Requires.NotNull(eintragArt, "eintragArt");


            m_department = department;
            m_forwardIfLastDayOfPeriod = forwardIfLastDayOfPeriod;
            m_eintragArt = eintragArt;
            m_contracts = contracts;

            // The Ak-related sums are requested as a group. If any one of them is flagged, all
            // eight are set, so requesting only AkTag also adds Ak, AK, ShiftStarts and the
            // others.
            var akSummen = new Enum[] { eSum.Ak, eSum.AkTag, eSum.AkNacht, eSum.AkFruh, eSum.AkSpat, eSum.AkNacht9, eSum.ShiftStarts, eSum.AKTag };
            if (summen.IsFlaggedWith(FlagType.Any, akSummen))
            {
                summen = (eSum)summen.SetFlaggs(akSummen);
            }

            this.m_jubilee = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Jubilaeum);
            this.m_free = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Freizeit);
            this.m_overtime = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Ueberstunden);
            this.m_bankHoliday = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Feiertage);
            this.m_holiday = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Urlaub);
            this.m_sick = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Krankheit);

            // A _nil request gives an empty array, so Refresh loads nothing and the matrix only
            // has its contracts.
            this.m_geladeneSummen = summen != eSum._nil
                ? summen.GetSelectedEnumValues<eSum>().ToArray()
                : new eSum[0];

            // The matrix must exist before Refresh, because every loader writes into it.
            this.m_summen = new SummenMatrix(contracts, m_geladeneSummen);

            // When untilDate is already a Sunday, both end dates coincide.
            if (untilDate.DayOfWeek == DayOfWeek.Sunday)
            {
                this.m_endDateMonth = untilDate;
                this.m_endSundayDateWeek = untilDate;
            }
            else
            {
                this.m_endDateMonth = untilDate;
                this.m_endSundayDateWeek = ts_DateTime.GetLastWeekday(untilDate, DayOfWeek.Sunday);
            }


            // A fixFrom value overrides the department's closing records. Every year-close type
            // gets the same range, from fixFrom to the month of untilDate.
            if (!fixFrom.IsEmpty)
            {
                var zeitraum = new PeriodMonth(fixFrom, new YearMonth(untilDate));
                this.m_colosePeriods = ts_evt.BasicCache
                .GetData_C<ts_DataYearCloseType_C>(ts_BasicData.YearCloseType)
                .ToDictionary(n => n, n => zeitraum);
            }
            else
            {
                LoadClosePeriods();
            }


            // Runs last because Load reads the accounts, the close periods and the end dates set
            // above.
            Refresh();
        }

        /// <summary>
        /// Translates a time account's formula into the sum that holds it. Anwesenheit gives
        /// Dreischichter only when the settings are ShiftsPerDayBonusSettings with ShiftsPerDay
        /// equal to 3. Null settings, another settings type or any other shift count give
        /// Zweischichter. Formulas without a case give _nil, which callers treat as "no sum".
        /// </summary>
        private static eSum GetEsumByTimeAccount(ts_DataZeitkonten account)
        {
            switch (account.Formula)
            {
                case ts_DataZeitkonten.eFormula.Ueberstunden:
                    return eSum.Ueberstd;
                case ts_DataZeitkonten.eFormula.WochenSoll:
                    return eSum.Az;
                case ts_DataZeitkonten.eFormula.Feiertage:
                    return eSum.Feiertag;
                case ts_DataZeitkonten.eFormula.Anwesenheit:
                    var settings = account.Settings as ShiftsPerDayBonusSettings;
                    if (settings != null && settings.ShiftsPerDay == 3)
                    {
                        return eSum.Dreischichter;
                    }
                    else
                    {
                        return eSum.Zweischichter;
                    }
                case ts_DataZeitkonten.eFormula.Nachtarbeit:
                    return eSum.Nachtarbeit;
                case ts_DataZeitkonten.eFormula.StundenJahresSchuld:
                    return eSum.HoursYearDebit;
                case ts_DataZeitkonten.eFormula.TageJahresSchuld:
                    return eSum.DaysYearDebit;
                case ts_DataZeitkonten.eFormula.Urlaub:
                    return eSum.Urlaub;
                case ts_DataZeitkonten.eFormula.Krankheit:
                    return eSum.Krank;
                case ts_DataZeitkonten.eFormula.Jubilaeum:
                    return eSum.Jubilaum;
                case ts_DataZeitkonten.eFormula.Freizeit:
                    return eSum.Freizeit;
                default:
                    return eSum._nil;
            }
        }

        /// <summary>
        /// Returns the stored dictionary itself, so entries changed by a caller affect later
        /// PeriodFor and Load calls.
        /// </summary>
        public Dictionary<ts_DataYearCloseType, PeriodMonth> ColosePeriods
        {
            get
            {
                return this.m_colosePeriods;
            }
        }

        public DateTime UntilSundayDate
        {
            get { return this.m_endSundayDateWeek; }
        }

        /// <summary>
        /// Finds the closing period of one year-close type that covers untilDate. The result may be
        /// merged with an open preceding period, or be default when none is found.
        /// </summary>
        private static PeriodMonth GetClosePeriod([NotNull] ts_DataDienstplanArten department, DateTime untilDate,
            [NotNull] ts_DataYearCloseType account, bool forwardIfLastDayOfPeriod, bool fullWeek)
        {

            ts_DataJahresabschluss close = department.Periods.FirstOrDefault(n => n.YearCloseTypeId == account.YearCloseTypeId && n.PeriodMonth.ContainsDate(untilDate, fullWeek));

            // If no record contains untilDate, or untilDate is the last date of the found record,
            // the forward option switches to the record that starts the next day. With the option
            // on and no such record, close ends up null. With the option off, a record ending on
            // untilDate is kept.
            if (close == null || close.BisYearMonth.GetLastDate(fullWeek) == untilDate)
            {
                if (forwardIfLastDayOfPeriod)
                {
                    close = department.Periods.FirstOrDefault(n => n.YearCloseTypeId == account.YearCloseTypeId && n.VonYearMonth.GetFirstDate(fullWeek) == untilDate.AddDays(1));
                }
            }

            // No matching record gives an empty PeriodMonth, which GetPeriodByAccount turns into a
            // default Zeitraum.
            if (close == null)
            {
                return default(PeriodMonth);
            }

            // A closed period stands alone and is not merged with earlier ones.
            if (close.Abgeschlossen)
            {
                return close.PeriodMonth;
            }

            // The previous record is the one whose end month is the month before this record's
            // start. For a record from April to June, that is a record ending in March.
            var prev = department.Periods.FirstOrDefault(n => n.YearCloseTypeId == account.YearCloseTypeId && n.BisYearMonth == close.PeriodMonth.Start.AddMonths(-1));

            // An open predecessor is joined with the current record. An open January–March before
            // an open April–June therefore gives January to June. Only one predecessor is merged.
            if (prev != null && !prev.Abgeschlossen)
            {
                return new PeriodMonth(prev.VonYearMonth, close.BisYearMonth);
            }
            else
            {
                return close.PeriodMonth;
            }

        }

        /// <summary>
        /// Builds the close periods from the department's records, using the week-end Sunday and
        /// full-week date matching. The capacity of 3 is only an initial size.
        /// </summary>
        private void LoadClosePeriods()
        {
            this.m_colosePeriods = new Dictionary<ts_DataYearCloseType, PeriodMonth>(3);

            foreach (ts_DataYearCloseType account in ts_evt.BasicCache.GetData_C<ts_DataYearCloseType_C>(ts_BasicData.YearCloseType))
            {
                var zeitraum = GetClosePeriod(m_department, m_endSundayDateWeek, account, m_forwardIfLastDayOfPeriod, true);
                this.m_colosePeriods.Add(account, zeitraum);
            }
        }

        /// <summary>
        /// Reloads every requested sum for one contract only, writing into the same matrix as the
        /// full load.
        /// </summary>
        public void Refresh(ts_DataPersContract vertrag)
        {
            foreach (eSum eSum in this.m_geladeneSummen)
            {
                Load(new[] { vertrag }, eSum);
            }

        }

        /// <summary>
        /// Loads every requested sum for all contracts. The constructor calls it once.
        /// </summary>
        private void Refresh()
        {
            foreach (eSum eSum in this.m_geladeneSummen)
            {
                Load(m_contracts.Array, eSum);
            }

        }

        /// <summary>
        /// Reads from the matrix through GetSumOrNew. No loading happens here.
        /// </summary>
        public SumItem GetSum(ts_DataPersContract vertrag, eSum su)
        {
            return this.m_summen.GetSumOrNew(vertrag, su);
        }

        /// <summary>
        /// A time account whose formula has no sum gets a fresh SumItem, and the matrix is not
        /// touched.
        /// </summary>
        public SumItem GetSum(ts_DataPersContract vertrag, [NotNull]ts_DataZeitkonten account)
        {
            var eSum = GetEsumByTimeAccount(account);
            return eSum == eSum._nil ? new SumItem() : this.m_summen.GetSumOrNew(vertrag, eSum);
        }

        /// <summary>
        /// Dispatches one sum to its loader for the given contracts. An empty contract array, a
        /// missing governing account or an eSum without a case returns without changing the matrix.
        /// Each case combines the close period of its governing account's year-close type with the
        /// range from PeriodFor.
        /// </summary>
        private void Load(ts_DataPersContract[] contracts, eSum suSpalten)
        {
            if (contracts.Length <= 0)
            {
                return;
            }

            switch (suSpalten)
            {
                // These three sums pass an empty close period, so they depend only on the fixed
                // ranges PeriodFor gives them.
                case eSum.Krank2:
                    new SuAZ(default(PeriodMonth), PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;
                case eSum.Krankheit:
                    new SuAZ(default(PeriodMonth), PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;
                case eSum.Haftung:
                    new SuAZ(default(PeriodMonth), PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;
                // Az is governed by the overtime account's year-close type.
                case eSum.Az:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuAZ(this.m_colosePeriods[this.m_overtime.YearCloseType], PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);

                    break;
                // Governed by the holiday account. PeriodFor asks for the full close period here,
                // not a range cut at the end date.
                case eSum.HaftungSaamstag:
                    if (this.m_holiday == null)
                    {
                        return;
                    }

                    new SuUrl(this.m_colosePeriods[this.m_holiday.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt, m_forwardIfLastDayOfPeriod)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;

                case eSum.Urlaub:
                    if (this.m_holiday == null)
                    {
                        return;
                    }

                    new SuUrl(this.m_colosePeriods[this.m_holiday.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt, m_forwardIfLastDayOfPeriod)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;

                // Krank uses the sick account both for its close period and, through PeriodFor,
                // for its range.
                case eSum.Krank:
                    if (this.m_sick == null)
                    {
                        return;
                    }

                    new SuSick(this.m_colosePeriods[this.m_sick.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;
                // Like several sums below, Ueberstd uses the overtime account's close period. It
                // also receives the department.
                case eSum.Ueberstd:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuUeberStd(this.m_colosePeriods[this.m_overtime.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt, m_department)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;

                case eSum.Anwesenheit:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuFreeSa(this.m_colosePeriods[this.m_overtime.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;

                case eSum.Wachtau:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuFreeSo(this.m_colosePeriods[this.m_overtime.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;

                case eSum.Nachtarbeit:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuFreeSo(this.m_colosePeriods[this.m_overtime.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;

                case eSum.Weihnachten:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuFreeWe(this.m_colosePeriods[this.m_overtime.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;

                case eSum.Ak:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuShiftLage(this.m_colosePeriods[this.m_overtime.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;

                // Governed by the free-time account, which DaysYearCreditByWorkableWeek below also
                // uses.
                case eSum.Freizeit:
                    if (this.m_free == null)
                    {
                        return;
                    }

                    new SuFreeAccount(this.m_colosePeriods[this.m_free.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;

                case eSum.DaysYearCreditByWorkableWeek:
                    if (this.m_free == null)
                    {
                        return;
                    }

                    new SuShortFree(this.m_colosePeriods[this.m_free.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;
                // Governed by the bank-holiday account.
                case eSum.Feiertag:
                    if (this.m_bankHoliday == null)
                    {
                        return;
                    }

                    new SuFreeFt(this.m_colosePeriods[this.m_bankHoliday.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;
                // Fahrpauschale gets a fixed 14-day range from PeriodFor but still requires the
                // overtime account.
                case eSum.Fahrpauschale:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuGt(this.m_colosePeriods[this.m_overtime.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;
                case eSum.Dreischichter:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuGt(this.m_colosePeriods[this.m_overtime.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);
                    break;
                case eSum.Zweischichter:
                    if (this.m_overtime == null)
                    {
                        return;
                    }

                    new SuGt(this.m_colosePeriods[this.m_overtime.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt)
                        .LoadData(this.m_summen, contracts, suSpalten);

                    break;
                // Governed by the jubilee account. Like the holiday loader, it receives the
                // forward flag.
                case eSum.Jubilaum:
                    if (this.m_jubilee == null)
                    {
                        return;
                    }

                    new SuJubilee(this.m_colosePeriods[this.m_jubilee.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt, m_forwardIfLastDayOfPeriod)
                        .LoadData(this.m_summen, contracts, suSpalten);

                    break;
                // AK is not backed by a cached field. Its account is fetched on every call, and
                // its year-close type must be a key in m_colosePeriods.
                case eSum.AK:
                    ts_DataZeitkonten akday = ts_DataZeitkonten_C.GetAkDayBerlin();
                    if (akday == null)
                    {
                        return;
                    }

                    new SuAKDays(this.m_colosePeriods[akday.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt, m_forwardIfLastDayOfPeriod)
                        .LoadData(this.m_summen, contracts, suSpalten);

                    break;
                case eSum.HoursYearDebit:
                    // HoursYearDebit is loaded with the hours debit account and SuYearDebitHours,
                    // while DaysYearDebit below uses the days account and SuYearDebitDays.
                    var account = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.StundenJahresSchuld);

                    if (account == null)
                    {
                        return;
                    }
                    new SuYearDebitHours(this.m_colosePeriods[account.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt, m_forwardIfLastDayOfPeriod)
                     .LoadData(this.m_summen, contracts, suSpalten);
                    break;
                case eSum.DaysYearDebit:
                    // Looked up on every call, like the hours account above.
                    var acc = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.TageJahresSchuld);

                    if (acc == null)
                    {
                        return;
                    }
                    new SuYearDebitDays(this.m_colosePeriods[acc.YearCloseType], this.PeriodFor(suSpalten), m_eintragArt, m_forwardIfLastDayOfPeriod)
                     .LoadData(this.m_summen, contracts, suSpalten);
                    break;
            }



        }

        /// <summary>
        /// Picks the date range a sum is reported over. Fahrpauschale and Haftung cover 14 days
        /// ending on the week Sunday (AddDays(-13) plus the end day), which is Monday two weeks
        /// earlier to that Sunday. Krankheit covers 7 days, Monday to Sunday. Krank2 covers the
        /// whole calendar month of the week Sunday, which can differ from untilDate's month. Sums
        /// without their own case use the overtime account.
        /// </summary>
        public Zeitraum PeriodFor(eSum su)
        {
            switch (su)
            {
                case eSum.Fahrpauschale:
                    return new Zeitraum(this.m_endSundayDateWeek.AddDays(-13), this.m_endSundayDateWeek);
                case eSum.Krank:
                    return GetPeriodByAccount(this.m_sick, false);
                case eSum.Krankheit:
                    return new Zeitraum(this.m_endSundayDateWeek.AddDays(-6), this.m_endSundayDateWeek);
                case eSum.Krank2:
                    return new Zeitraum(m_endSundayDateWeek.GetFirstDayInMonth(),
                        m_endSundayDateWeek.GetLastDayInMonth());
                case eSum.Haftung:
                    return new Zeitraum(this.m_endSundayDateWeek.AddDays(-13), this.m_endSundayDateWeek);
                case eSum.HaftungSaamstag:
                    return GetPeriodByAccount(this.m_holiday, true);
                case eSum.Freizeit:
                    return GetPeriodByAccount(this.m_free, false);
                case eSum.Feiertag:
                    return GetPeriodByAccount(this.m_bankHoliday, false);
                case eSum.Jubilaum:
                    return GetPeriodByAccount(this.m_jubilee, false);
                case eSum.Urlaub:
                    return GetPeriodByAccount(m_holiday, false);
                default:
                    return GetPeriodByAccount(this.m_overtime, false);
            }

        }

        /// <summary>
        /// Derives a range from an account's close period. A null account or an empty close period
        /// gives a default Zeitraum. With fullPeriod, the whole close period is returned, shaped by
        /// WoAbrechnung. Otherwise the range starts at the close period's first month: for monthly
        /// settlement it ends on untilDate, and for weekly settlement it starts on a week-aligned
        /// first date and ends on the week Sunday.
        /// </summary>
        private Zeitraum GetPeriodByAccount(ts_DataZeitkonten timeAccount, bool fullPeriod)
        {

            if (timeAccount == null)
            {
                return default(Zeitraum);
            }

            // A year-close type missing from m_colosePeriods makes this indexer throw.
            PeriodMonth close = this.m_colosePeriods[timeAccount.YearCloseType];

            if (close.IsEmpty)
            {
                return default(Zeitraum);
            }

            if (fullPeriod)
            {
                return close.GetPeriod(timeAccount.WoAbrechnung);
            }

            // Accounts not settled weekly run from the first date of the start month to untilDate.
            if (!timeAccount.WoAbrechnung)
            {
                return Zeitraum.GetPeriodOrDefault(close.Start.GetFirstDate(), m_endDateMonth);
            }

            // Weekly-settled accounts use full-week boundaries, so the range ends on the week
            // Sunday, not on untilDate.
            return Zeitraum.GetPeriodOrDefault(close.Start.GetFirstDate(true), this.m_endSundayDateWeek);
        }

    }
    #endregion
}
