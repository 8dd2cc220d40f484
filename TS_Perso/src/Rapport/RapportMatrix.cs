using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Perso.Rapport
{
    /// <summary>
    /// Datenobjekt für die berechnung eines Rapport Beleges
    /// </summary>
    public partial class RapportMatrix
    {
        #region Fields

        /// <summary>
        /// Speichert alle eingetragene in den Dienestplan
        /// </summary>
        private readonly IDataDienstplanEintrag[] m_alleEintrag;

        /// <summary>
        /// Speichert alle einträge für den Soll Dienstplan
        /// </summary>
        private readonly IDataDienstplanEintrag[] m_alleEintragPlan;

        /// <summary>
        /// Speichert die verfügbaren Spalten
        /// </summary>
        private readonly ts_DataRapportSpalte[] m_spalten;

        /// <summary>
        /// Mitarbeite der der Beleg angehört
        /// </summary>
        private readonly ts_DataPersContract m_contract;

        /// <summary>
        /// Speichert den Zeitraum für den das Model aufgebaut wird
        /// </summary>
        private readonly Zeitraum m_period;
        
        /// <summary>
        /// Speichert den Abrechnungszeitraum der einzelnen Spalten
        /// </summary>
        private readonly Zeitraum[] m_accountingPeriod;

        /// <summary>
        /// Speichert die Anzahl der Tage im Zeitraum
        /// </summary>
        private readonly int m_daysCount;

        /// <summary>
        /// Der Monat für bestimmen der Abrechnungsperiode
        /// </summary>
        private readonly YearMonth m_abrYearMonth;

        /// <summary>
        /// alle Zulagen des Zeitraums
        /// </summary>
        private readonly double[,] m_zulagen;

        /// <summary>
        /// alle Zulagen je Woche des Zeitraums
        /// </summary>
        private readonly double[,] m_zulagenWo;

        /// <summary>
        /// Summe aller Zulagen je Spalte
        /// </summary>
        private readonly double[] m_zulageMoSumme;

        /// <summary>
        /// Zuordnungs Objekt für die Kostenstelle
        /// </summary>
        private readonly IList<CostUnitValue>[] m_costUnitValues;

        /// <summary>
        /// Vortrag je Konto.
        /// </summary>
        private readonly double[] m_forward;

        /// <summary>
        /// Auszahlung vom Summenwert an index i.
        /// </summary>
        private readonly double?[] m_payOutAfterFactorValues;

        /// <summary>
        /// Auszahlung vom Anzahl Wert an index i.
        /// </summary>
        private readonly double?[] m_payOutBeforeFactorValues;

        /// <summary>
        /// Infos über den Verbrauch der Zeitkonten an index i.
        /// </summary>
        private readonly ts_DataTimeAccountUsage[] m_timeAccountUsageValues;

        /// <summary>
        /// Bonus im Vortrag
        /// </summary>
        private readonly double[] m_forwardBonusSums;

        private bool m_initSum;

        /// <summary>
        /// Speichert die Zeitkonten für einen Monat beim Berechnen von geschlossenen Rapporte.
        /// </summary>
        private readonly IList<ts_DataZeitkontenMonat>[] m_konto;

        [CanBeNull]
        private readonly RapportForwards m_forwards;

        private int m_totalRegulareWorkingTimeMinutes;

        private int m_noPlanigDays;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RapportMatrix"/> class.
        /// </summary>
        /// <param name="period">The period.</param>
        /// <param name="abrYearMonth">The year month.</param>
        /// <param name="dutyEntries">The duty entries.</param>
        /// <param name="contract">The contract.</param>
        /// <param name="timeAccountsCurrentMonth">The time accounts current month.</param>
        /// <param name="forwards">The roll forwards.</param>
        /// <param name="visiblePeriod">The period, wich is visible. If it is not visible, there has no value computed for the
        /// given period and the exists query is now executed.</param>
        public RapportMatrix(Zeitraum period, YearMonth abrYearMonth, [NotNull] IDataDienstplanEintrag[] dutyEntries, [NotNull] ts_DataPersContract contract, [NotNull] IEnumerable<ts_DataZeitkontenMonat> timeAccountsCurrentMonth, [CanBeNull] RapportForwards forwards, Zeitraum visiblePeriod)
        {
            VisiblePeriod = visiblePeriod;
            Requires.IsInRangeOfBaseDatePeriod(period,"period");
            Requires.NotNull(dutyEntries, "dutyEntries");
            Requires.NotNull(contract, "contract");
            Requires.NotNull(timeAccountsCurrentMonth, "timeAccountsCurrentMonth");


            m_forwards = forwards;

            // The day-off balance is only read when the contract type reports free days and
            // forwards were passed. In every other case it stays at 0.
            if (contract.ContractType.PersoParameter.Rapport.FreieTage && m_forwards != null)
            {
                GetDayOffForward = m_forwards.GetForward(contract, ts_DataZeitkonten_C.GetFreeDay());
            }

            m_period = period;
            
            m_contract = contract;
            m_spalten = contract.ContractType.PersoParameter.Rapport.RapportSpalte.ToArray();

            HasNumberCol = m_spalten.Any(n => n.NumberOfDays);
            HasFaktorCol = m_spalten.Any(n => n.Faktor != 1);
            HasDiffrentAccountCol = m_spalten.Any(n => n.FromDifferentAccounts.Count > 1);

            // Both ends count: a period from the 1st to the 31st gives 31 days. Every per-day
            // array below is sized from this value, and a day index is its offset from the period
            // start.
            m_daysCount = (m_period.End.Subtract(m_period.Start)).Days + 1;
            m_zulageMoSumme = new double[m_spalten.Length];
            m_costUnitValues = new IList<CostUnitValue>[m_spalten.Length];
            m_accountingPeriod = new Zeitraum[m_spalten.Length];
            m_forward = new double[m_spalten.Length];
            m_forwardBonusSums = new double[m_spalten.Length];
            m_payOutAfterFactorValues = new double?[m_spalten.Length];
            m_payOutBeforeFactorValues = new double?[m_spalten.Length];

            m_timeAccountUsageValues = new ts_DataTimeAccountUsage[m_spalten.Length];

            // Time account months, forwards and bonus forwards are only loaded when forwards are
            // given. Without them m_konto stays null, GetKonto returns null, and both payout
            // calculations fall back to the computed rule.
            if (m_forwards != null)
            {
                m_konto = new IList<ts_DataZeitkontenMonat>[m_spalten.Length];

                for (int i = 0; i < m_spalten.Length; i++)
                {
                    m_konto[i] = timeAccountsCurrentMonth.Where(a => a.ZeitKtoNr == m_spalten[i].ZeitkontoNr).ToList();

                    if (m_spalten[i].ShowForward)
                    {
                        m_forward[i] = m_forwards.GetForward(contract, m_spalten[i].Zeitkonto);
                    }

                    // Bonus forwards are only kept for shift-bonus accounts that have an extra
                    // bonus threshold above 0, and for bonus-only accounts. For such a column the
                    // value is the same one read for m_forward, but it is stored even when the
                    // column does not show a forward.
                    if ((m_spalten[i].Zeitkonto.Formula == ts_DataZeitkonten.eFormula.nt_ShiftsPerDayBonus && (m_spalten[i].Zeitkonto.Settings as ShiftsPerDayBonusSettings)?.ExtraBonusFrom > 0) ||
                        m_spalten[i].Zeitkonto.Formula == ts_DataZeitkonten.eFormula.nt_ShiftsPerDayBonusOnly)
                    {
                        m_forwardBonusSums[i] = m_forwards.GetForward(contract, m_spalten[i].Zeitkonto);
                    }
                }
            }

            m_zulagen = new double[m_daysCount, m_spalten.Length];

            // Each row is one calendar week that overlaps the period, so a week cut off at the
            // start or end of the month still has its own row.
            m_zulagenWo = new double[m_period.GetOverlapWeeks(), m_spalten.Length];
            
            m_alleEintrag = new IDataDienstplanEintrag[m_daysCount];

            m_alleEintragPlan = new IDataDienstplanEintrag[m_daysCount];

            

            m_abrYearMonth = abrYearMonth;

            // Entries must be placed into the day arrays before ComputeZulagen runs, because that
            // step reads them.
            InitDayEintragDict(dutyEntries);
            ComputeZulagen();
        }

        /// <summary>
        /// initialisiert den Speicher für alle Einträge für den Dienestplan
        /// </summary>
        private void InitDayEintragDict(IEnumerable<IDataDienstplanEintrag> eintry)
        {
            foreach (IDataDienstplanEintrag curEntry in eintry)
            {
                // Only type 0 (actual) and type 1 (planned) entries are stored. Entries of any
                // other type are dropped without notice.
                if (curEntry.DienstplanEintragArtId == 0)
                {
                    // The slot is the day offset from the period start. An entry dated outside the
                    // period gives an index outside the array, and the loop throws there. A second
                    // entry for the same day replaces the first.
                    m_alleEintrag[(curEntry.Datum.Date - m_period.Start.Date).TotalDays.ConvertTo<int>()] = curEntry;
                }
                else if (curEntry.DienstplanEintragArtId == 1)
                {
                    m_alleEintragPlan[(curEntry.Datum.Date - m_period.Start.Date).TotalDays.ConvertTo<int>()] = curEntry;
                }
            }
        }

        /// <summary>
        /// Gibt die Anzahl der Tage im Rapport zurück
        /// </summary>
        public int DaysCount
        {
            get { return m_daysCount; }
        }

        /// <summary>
        /// Gibt einen Dienstplan eintrag zum ein Tag aus dem Rapport zurück
        /// </summary>
        public IDataDienstplanEintrag Eintrag(DateTime day)
        {
            return m_alleEintrag[day.Subtract(m_period.Start).Days];
        }

        /// <summary>
        /// Return the roll forward for a given column index. This value is unchanging during compute cycle.
        /// </summary>
        public double GetForward(int col)
        {
            return m_forward[col];
        }

        /// <summary>
        /// Calculates the duty plans with the mere regular working times for each day.
        /// </summary>
        private void CalculateWorkingTime()
        {
            // The flag is set before the work is done. If the time account lookup below throws,
            // later calls do not retry and return the values gathered so far.
            m_initSum = true;
            m_noPlanigDays = 0;
            for (int i = 0; i <= m_daysCount - 1; i++)
            {
                if (m_alleEintrag[i] == null)
                {
                    // A day with no actual entry only counts as unplanned when it lies inside
                    // VisiblePeriod. Days outside it are never queried.
                    if (VisiblePeriod.ContainsDate(m_period.Start.AddDays(i)))
                    {
                        m_noPlanigDays++;
                    }
                }
            }

            // When a column uses the U-Soll replacement formula, its calculator supplies the
            // target time. Otherwise the regular minutes of the actual entries are added up.
            var colSollUe = m_spalten.FirstOrDefault(n => n.Zeitkonto.Formula == ts_DataZeitkonten.eFormula.nt_ReplacementForUSoll);
            
            if (colSollUe != null)
            {
                var calculator = new RapportFormelUeberstunden(colSollUe.Zeitkonto, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                calculator.ComputeZulagen();
                m_totalRegulareWorkingTimeMinutes = calculator.MoSoll;
            }
            else
            {
                m_totalRegulareWorkingTimeMinutes = 0;
                var timeAccount = ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.WORK);
                if (timeAccount == null)
                {
                    throw new ApplicationException("Time Account 'WorkingTime' is not defined!");
                }

                // A year of 0 means there is no billing month, so the whole report period is used.
                // Otherwise the range is the billing period of the work account's weekly
                // accounting, and entries outside it are left out.
                Zeitraum period = m_abrYearMonth.Year > 0 ? m_abrYearMonth.GetZeitraum(timeAccount.WoAbrechnung) : m_period;
                for (int i = 0; i <= m_daysCount - 1; i++)
                {
                    if ((m_alleEintrag[i] != null) && period.ContainsDate(m_alleEintrag[i].Datum))
                    {
                        m_totalRegulareWorkingTimeMinutes += m_alleEintrag[i].RegularWorkingTimeMinutes;
                    }
                }
            }
        }

        /// <summary>
        /// Return the nopplaning days. This is a heavy operation and will be computed first time called.
        /// </summary>
        public int NoPlanigDays
        {
            get
            {
                // This value is worked out once on first access and shared with
                // TotalRegulareWorkingTimeMinutes. Changes to VisiblePeriod after that are not
                // picked up.
                if (!m_initSum)
                {
                    CalculateWorkingTime();
                }
                return m_noPlanigDays;
            }
        }

        public int TotalRegulareWorkingTimeMinutes
        {
            get
            {
                if (!m_initSum)
                {
                    CalculateWorkingTime();
                }
                return m_totalRegulareWorkingTimeMinutes;
            }
        }

        /// <summary>
        /// For stack time account inside period, the other days does not needed for compute. They are computed but no query to the database is executed.
        /// </summary>
        public Zeitraum VisiblePeriod { get; set; }

        /// <summary>
        /// Sums the total regular working time minutes from index to index (No cache used).
        /// </summary>
        public int RegulareWorkingTimeMinutes4(int indexFrom, int indexBis)
        {
            int endIndex;
            int sum = 0;
            // The range is clamped to the report, and both ends are inclusive. For example, (-3,
            // 100) on a 30-day report sums indexes 0 to 29. When from is greater than to, the
            // result is 0.
            int curIndex = indexFrom < 0 ? 0 : indexFrom;
            if (indexBis >= m_daysCount - 1)
            {
                endIndex = m_daysCount - 1;
            }
            else
            {
                endIndex = indexBis;
            }
            for (int i = curIndex; i <= endIndex; i++)
            {
                if ((m_alleEintrag[i] != null) && VisiblePeriod.ContainsDate(m_alleEintrag[i].Datum))
                {
                    sum += m_alleEintrag[i].RegularWorkingTimeMinutes;
                }
            }
            return sum;
        }

        public KeyValuePair<DateTime, IDataDienstplanEintrag> this[int index]
        {
            get
            {
                DateTime d = GetDayByIndex(index);
                return new KeyValuePair<DateTime, IDataDienstplanEintrag>(d, m_alleEintrag[index]);
            }
        }

        /// <summary>
        /// gibt zurück ob an einem Tag ein Feiertag liegt
        /// </summary>
        public bool IsHoliday(DateTime d)
        {
            return ts_evt.BasicCache.IsHoliday(d);
        }


        /// <summary>
        /// Return the year month objects for a specific column index.
        /// </summary>
        [CanBeNull]
        public IList<ts_DataZeitkontenMonat> GetKonto(int colZulage)
        {
            if (m_konto == null)
            {
                return null;
            }
            return m_konto[colZulage];
        }

        /// <summary>
        ///  Gibt den Tag des Rapprot Belegen anhand des Index zurück
        /// </summary>
        public DateTime GetDayByIndex(int index)
        {
            DateTime d = m_period.Start.AddDays(index);
            // AddDays runs before the check, so an index far enough out of range can throw from
            // AddDays instead of from this line.
            if ((index < 0) || (d > m_period.End))
            {
                throw new ArgumentOutOfRangeException("indexer");
            }
            return d;
        }

        /// <summary>
        /// Return the day index inside the period. 
        /// </summary>
        /// 
        /// <returns>If date is after the period end, the last index is returned. If date is before the period start,
        /// 0 is returned, or the negative day offset if <paramref name="allowNegativeResult"/> is true.</returns>
        public int GetIndexByDate(DateTime date, bool allowNegativeResult = false)
        {
            return GetIndexByDate(m_period, date, allowNegativeResult);
        }

        public static int GetIndexByDate(Zeitraum period, DateTime date, bool allowNegativeResult = false)
        {
            // The index is clamped: dates after the end give the last index. For a 31-day period,
            // a date 40 days after the start returns 30.
            int m_daysCount = (period.End - period.Start).Days + 1;
            int result = (date.Date - period.Start.Date).Days;
            if (result >= m_daysCount)
            {
                return m_daysCount - 1;
            }
            if (result < 0 && !allowNegativeResult)
            {
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Return the week index by a given date.
        /// </summary>
        /// <returns></returns>
        public int GetWeekIndexByDate(DateTime date)
        {
            return GetWeekIndexByDate(m_period, date);
        }

        /// <summary>
        /// Return the week index by a given date.
        /// </summary>
        /// <returns></returns>
        public static int GetWeekIndexByDate(Zeitraum period, DateTime date)
        {
            // This counts whole Monday-to-Sunday weeks from the Monday on or before the period
            // start up to the week holding the date. A date in the first week returns 0.
            var dates = new Zeitraum(period.Start.GetLastWeekday(DayOfWeek.Monday), date.GetNextWeekday(DayOfWeek.Sunday));
            return dates.GetTotalWeeks() - 1;
        }

        public static DateTime GetDateByWeekIndex(Zeitraum period, int week)
        {
            // Week 0 starts on the Monday on or before the period start, and each week adds 7
            // days. This is the reverse of GetWeekIndexByDate.
            return period.Start.GetLastWeekday(DayOfWeek.Monday).AddDays(week * 7);
        }

        /// <summary>
        /// Return the columns.
        /// </summary>
        public ts_DataRapportSpalte[] Spalten
        {
            get
            {
                return m_spalten;
            }
        }

        /// <summary>
        /// Gibt dem Workingcontrakt zum Rapport zurück
        /// </summary>
        public ts_DataPersContract Contract
        {
            get
            {
                return m_contract;
            }
        }

        /// <summary>
        /// gibt die Abrechnungsperiode zurück
        /// </summary>
        public YearMonth YearMonth
        {
            get
            {
                return m_abrYearMonth;
            }
        }

        public bool HasNumberCol { get; private set; }

        public bool HasFaktorCol { get; private set; }

        public bool HasDiffrentAccountCol { get; private set; }

        /// <summary>
        /// gibt den Stand der freien Tag zurück
        /// </summary>
        public double GetDayOffForward { get; set; }

        /// <summary>
        /// gibt den Wert für einen Tag in einer Zulage Spalte zurück
        /// </summary>
        public double GetZulage(int indexDay, int colZulage)
        {
            return m_zulagen[indexDay, colZulage];
        }

        /// <summary>
        /// gibt den Wert an einer bestimmten Stelle
        /// </summary>
        public double GetZulageWoche(int wo, int colZulage)
        {
            return m_zulagenWo[wo, colZulage];
        }

        /// <summary>
        /// gibt den Wert der Woche in Standard Einheit zurück. bei den Minuten wird Stunde mit 3 nachkommastellen
        /// zurück gegeben
        /// </summary>
        public double GetZulageWocheInHour(int wo, int colZulage)
        {
            // Minute columns are converted to hours. All other columns are returned in their own
            // unit.
            return m_spalten[colZulage].Zeitkonto.IsMinute ? m_zulagenWo[wo, colZulage].ToHour() : m_zulagenWo[wo, colZulage];
        }


        public double GetPayOutAfterFactorValue(int col)
        {
            // null means the value has not been worked out yet. The result is cached for the
            // lifetime of the object, so later changes to the sums are not seen.
            if (m_payOutAfterFactorValues[col] == null)
            {
                m_payOutAfterFactorValues[col] = CalculatePayOutAfterFactorValue(col);
            }
            return m_payOutAfterFactorValues[col].Value;
        }

        public double GetPayOutBeforeFactorValue(int col)
        {
            if (m_payOutBeforeFactorValues[col] == null)
            {
                m_payOutBeforeFactorValues[col] = CalculatePayOutBeforeFactorValue(col);
            }
            return m_payOutBeforeFactorValues[col].Value;
        }

        public ts_DataTimeAccountUsage GetPayOutRule(int columnIndex)
        {
            if (m_timeAccountUsageValues[columnIndex] == null)
            {
                // Replacement-for-ZA columns never get a usage rule. null is cached for them, and
                // null is also cached when no rule matches, so the lookup runs again on each call
                // in both cases.
                m_timeAccountUsageValues[columnIndex] = m_spalten[columnIndex].Zeitkonto.Formula != ts_DataZeitkonten.eFormula.nt_ReplacementForZA
                    ? Contract.ContractPerso.TimeAccountUsage.FirstOrDefault(n => n.TimeAccountId == m_spalten[columnIndex].ZeitkontoNr)
                    : null;
            }
            return m_timeAccountUsageValues[columnIndex];
        }

        public bool IsClosed
        {
            get
            {
                if (m_isClosed == null)
                {
                    // The month counts as closed when it is on or before the month that the work
                    // area's duty plan types record. The result is cached.
                    m_isClosed = m_abrYearMonth <= m_contract.ContractPerso.Arbeitsbereich.DienstplanArten.MAYearMonth;
                }
                return m_isClosed.Value;
            }
        }

        private bool? m_isClosed = null;

        private double CalculatePayOutAfterFactorValue(int col)
        {
            var result = 0d;
            double maValue = GetZulageFaktorSumInternal(col);

            ts_DataZeitkonten curZeitkonto = m_spalten[col].Zeitkonto;
            IList<ts_DataZeitkontenMonat> konto = GetKonto(col);
            ts_DataZeitkontenMonat konAuszahlung = null;

            if (konto != null)
            {
                konAuszahlung = konto.FirstOrDefault(a => a.ZmType == ts_DataZeitkontenMonat.eZmType.AuszahlungNachFormel);
            }

            // A stored settlement wins when the month is closed or the entry was made by hand. In
            // that case the stored value is used as it is and no rule is applied.
            if (konAuszahlung != null && (IsClosed || konAuszahlung.IsManualEntry))
            {
                result = konAuszahlung.Wert;
            }
            else
            {
                // The rule is only applied to a positive total in an open month. Closed months
                // without a stored value give 0.
                if (maValue > 0 && !IsClosed)
                {
                    ts_DataTimeAccountUsage timeAccountUsage = GetPayOutRule(col);
                    // This path only handles rules that pay out after the factor. Rules that pay
                    // out before the factor are handled in CalculatePayOutBeforeFactorValue, so a
                    // rule never counts twice.
                    if (timeAccountUsage != null && !timeAccountUsage.PayOutBeforeFactor)
                    {
                        // The after-factor payout is made negative. The before-factor payout below
                        // keeps its sign.
                        result = timeAccountUsage.GetPayOut(maValue) * -1;
                        if (m_spalten[col].IsMinute)
                        {
                            result = result.ToHour();
                        }
                    }
                }
            }

            return result;
        }

        private double CalculatePayOutBeforeFactorValue(int col)
        {
            double result = 0;
            // The before-factor payout works on the raw sum. The after-factor payout works on the
            // sum multiplied by the factor.
            double maValue = GetZulageSum(col);

            ts_DataZeitkonten curZeitkonto = m_spalten[col].Zeitkonto;
            IList<ts_DataZeitkontenMonat> konto = GetKonto(col);
            ts_DataZeitkontenMonat konAuszahlung = null;

            if (konto != null)
            {
                konAuszahlung = konto.FirstOrDefault(a => a.ZmType == ts_DataZeitkontenMonat.eZmType.AuszahlungVor);
            }

            if (konAuszahlung != null && (IsClosed || konAuszahlung.IsManualEntry))
            {
                result = konAuszahlung.Wert;
            }
            else
            {
                if (maValue > 0)
                {
                    if (!IsClosed)
                    {
                        ts_DataTimeAccountUsage timeAccountUsage = GetPayOutRule(col);
                        // This path only handles rules marked as paying out before the factor.
                        if (timeAccountUsage != null && timeAccountUsage.PayOutBeforeFactor)
                        {
                            result = timeAccountUsage.GetPayOut(maValue);
                            if (m_spalten[col].IsMinute)
                            {
                                result = result.ToHour();
                            }
                        }
                    }
                }
            }

            return result;
        }

        public double GetZulageFaktorWithDiffAccountSum(int colZulage)
        {
            bool IsInMinutes = m_spalten[colZulage].IsMinute;
            double result = GetZulageFaktorSum(colZulage);
            // Columns from other accounts are added in this column's unit. Each of them already
            // has its own factor and before-factor payout applied.
            if (m_spalten[colZulage].FromDifferentAccounts.Count > 0)
            {
                result += GetZulageFaktorSumByCol(m_spalten[colZulage].FromDifferentAccounts, IsInMinutes);
            }
            return result;
        }

        public float GetFactor(int colZulage)
        {
            return m_spalten[colZulage].Faktor;
        }

        /// <summary>
        /// gibt die gesamt Zulager des Arbeitnehmers für eine bestimmte Spalte zurück
        /// </summary>
        public double GetZulageFaktorSum(int colZulage)
        {
            double res = m_zulageMoSumme[colZulage];

            // The payout is in hours for minute columns, so it is multiplied by 60 before it is
            // taken off the minute sum. Example: a sum of 600 min, a payout of 2 h and a factor of
            // 1.5 give (600-120)*1.5 = 720.
            double payOut = GetPayOutBeforeFactorValue(colZulage);

            if (m_spalten[colZulage].IsMinute)
            {
                payOut *= 60;
            }

            res -= payOut;

            double result = res * m_spalten[colZulage].Faktor;


            return result;
        }

        private double GetZulageFaktorSumInternal(int colZulage)
        {
            double res = m_zulageMoSumme[colZulage];
            double result = res * m_spalten[colZulage].Faktor;
            return result;
        }

        private double GetZulageFaktorSumByCol(IEnumerable<ts_DataRapportSpalte> cols, bool inMinutes)
        {
            double result = 0;
            foreach (ts_DataRapportSpalte spalte in cols)
            {
                for (int i = 0; i < m_spalten.Length; i++)
                {
                    // The match uses == on the column objects, so a column in
                    // FromDifferentAccounts only counts when it appears in this report's column
                    // array.
                    if (spalte == m_spalten[i])
                    {
                        double curRes = GetZulageFaktorSum(i);
                        // Hour values are multiplied by 60 for a minute target, and minute values
                        // are converted to hours for an hour target. Columns that already share
                        // the unit are added as they are.
                        if (!m_spalten[i].IsMinute && inMinutes != false)
                        {
                            curRes = 60 * curRes;
                        }
                        else if (m_spalten[i].IsMinute && !inMinutes)
                        {
                            curRes = ts_Convert.Single2Hour(curRes);
                        }
                        result += curRes;
                        break;
                    }
                }

            }
            return result;
        }

        public double GetZulageFaktorWithdiffAccountSumInHour(int colZulage)
        {
            double result = GetZulageFaktorWithDiffAccountSum(colZulage);
            if (m_spalten[colZulage].IsMinute)
            {
                result = ts_Convert.Single2Hour(result);
            }
            return result;
        }

        /// <summary>
        /// gibt die gesamt Zulager des Arbeitnehmers für eine bestimmte Spalte zurück
        /// </summary>
        public double GetZulageSum(int colZulage)
        {
            return m_zulageMoSumme[colZulage];
        }

        /// <summary>
        /// Return the Cost Unit values.
        /// </summary>
        [NotNull]
        public IList<CostUnitValue> GetCostUnitValue(int colZulage)
        {
            if (m_costUnitValues[colZulage] == null)
            {
                double value = GetZulageSum(colZulage);
                // A zero sum gives an empty list rather than a single entry of 0. The list is
                // built once and cached, so later changes to the sum are not seen.
                if (value != 0)
                {
                    m_costUnitValues[colZulage] = new List<CostUnitValue> { new CostUnitValue(GetZulageSum(colZulage), m_period) };
                }
                else
                {
                    m_costUnitValues[colZulage] = new List<CostUnitValue>(0);
                }
            }
            return m_costUnitValues[colZulage];
        }

        /// <summary>
        /// gibt Gesamt Zulagen korekt in Stunden zurück. bei den Minuten wird Stunde mit 3 nachkommastellen
        /// zurück gegeben
        /// </summary>
        public double GetZulageSumInHour(int colZulage)
        {
            return m_spalten[colZulage].IsMinute ? GetZulageSum(colZulage).ToHour() : GetZulageSum(colZulage);
        }

        public Zeitraum GetAccountingPeriod(int col)
        {
            return m_accountingPeriod[col];
        }

        

        public string GetCaption(int col, bool withWagetypeNr)
        {
            Zeitraum cp = GetAccountingPeriod(col);
            // An empty accounting period replaces "[period]" with an empty string. Otherwise the
            // dates are written as dd.MM.
            string period = cp.IsEmpty? string.Empty: GetAccountingPeriod(col).ToString("dd.MM.");

            string retValue = Spalten[col].Lohnart.Replace("[period]", period);

            if (withWagetypeNr && Spalten[col].WageType != null)
            {
                retValue = retValue.AddWithSpace(Spalten[col].WageType.Number);
            }

            // The wage type caption follows the wage type text on a new line.
            retValue = retValue.Add(Spalten[col].LohnBez.Replace("[period]",  period), "\n");

            return retValue;
        }
    }
}
