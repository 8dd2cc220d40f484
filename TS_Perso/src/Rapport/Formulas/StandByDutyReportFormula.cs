/*
 * Calculates stand-by duty bonus hours for each roster day. Shift times are read from three note
 * fields of an entry, where each field may hold several "/"-separated time ranges, and each range
 * is split at day boundaries. Each piece is scored against the work-time predicates in the time
 * account settings. The results fill the base class's per-day and per-week arrays and the
 * accounting-period sum. The holiday repository is resolved once at construction and passed into
 * the static CalculateValue, which can also be called without an instance.
 */
namespace Jalbeno.Perso.Rapport.Formulas
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Jalbeno.Core.InversionOfControl;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.TimeAccountSettings;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Framework.Annotations;

    public class StandByDutyReportFormula : RapportFormeln
    {
        /// <summary>
        /// The holiday repository used to obtain the information which dates are holidays.
        /// </summary>
        private readonly IHolidayRepository m_holidayRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="StandByDutyReportFormula"/> class.
        /// </summary>
        /// <param name="zeitkonto"></param>
        /// <param name="period"></param>
        /// <param name="abrYearMonth"></param>
        /// <param name="contract"></param>
        /// <param name="daten"></param>
        public StandByDutyReportFormula(
            [NotNull] ts_DataZeitkonten zeitkonto,
            Zeitraum period,
            YearMonth abrYearMonth,
            [NotNull] ts_DataPersContract contract,
            [NotNull] IDataDienstplanEintrag[] daten)
            : base(zeitkonto, period, abrYearMonth, contract, daten)
        {
            // Holiday repository should be dependency-injected - but that would lead to a very wide API
            m_holidayRepository = Dependency.Resolve<HolidayRepository>();
        }

        public override void ComputeZulagen()
        {
            // Only StandByDutySettings accounts are computed; with any other settings all results
            // stay zero.
            var settings = this.m_zeitkonto.Settings as StandByDutySettings;

            if (settings == null)
            {
                return;
            }

            ICollection<WorkTimePredicate> predicates = settings.WorkItemPredicates;
            // row is the week index and advances after every Sunday, so weeks run Monday to Sunday
            // across the period; i is the day offset from the period start.
            int row = 0;

            for (int i = 0; i < this.m_daten.Length; i++)
            {
                float prox;
                if (this.m_daten[i] != null)
                {
                    // The value is converted to float before being stored, so per-day and weekly
                    // values have float precision.
                    prox = Convert.ToSingle(CalculateValue(this.m_daten[i], predicates, m_holidayRepository));
                    this.m_ZulageProTag[i] = prox;
                    this.m_ZulageProWoche[row] += prox;

                    // Per-day and weekly arrays cover the whole period, but only days inside the
                    // accounting period add to the sum.
                    if (this.m_AbrZeitraum.ContainsDate(this.m_daten[i].Datum))
                    {
                        this.m_ZulageMoSumme += prox;
                    }
                }

                // This check also runs for null entries, so the week index stays in step with the
                // calendar.
                if (this.m_Zeitraum.Start.AddDays(i).DayOfWeek == System.DayOfWeek.Sunday)
                {
                    row++;
                }
            }
        }

        /// <summary>
        /// Calculates the value.
        /// </summary>
        /// <param name="dutyRosterEntry">The duty roster entry.</param>
        /// <param name="predicates">the predicates.</param>
        /// <param name="holidayRepository">The holiday repository.</param>
        /// <returns>System.Double.</returns>
        public static double CalculateValue(
            IDataDienstplanEintrag dutyRosterEntry,
            ICollection<WorkTimePredicate> predicates,
            IHolidayRepository holidayRepository)
        {
            // Splitting by day turns a shift such as 22:00–06:00 into two pieces, so each piece is
            // checked against the holiday rules for its own start date.
            var workTimesInShift = ParseDutyEntryNotesForShiftTimes(dutyRosterEntry).SelectMany(p => p.SplitByDay()).ToList();

            double hourssum = 0;

            foreach (Zeitraum timeRange in workTimesInShift)
            {
                // Each matching predicate adds its hours separately, so hours matched by two
                // predicates are counted twice.
                foreach (WorkTimePredicate predicate in predicates)
                {
                    // Predicates without CheckHoliday always apply; the others apply only when the
                    // piece's start date meets their holiday conditions.
                    if (!predicate.CheckHoliday || predicate.MatchesHolidayPredicates(timeRange.Start, holidayRepository))
                    {
                        var prox = predicate.GetHours(timeRange);

                        // Zero or negative results are skipped, so a predicate cannot lower the
                        // total.
                        if (prox > 0)
                        {
                            hourssum += prox;
                        }
                    }
                }
            }

            return hourssum;
        }

        /// <summary>
        /// Gets the shift time from duty entry.
        /// </summary>
        /// <param name="dutyRosterEntry">The duty roster entry.</param>
        /// <returns>An enumerable of the shift periods parsed from the entry's notes.</returns>
        public static IEnumerable<Zeitraum> ParseDutyEntryNotesForShiftTimes(IDataDienstplanEintrag dutyRosterEntry)
        {
            // A null entry yields no ranges, so CalculateValue returns 0 for it.
            if (dutyRosterEntry == null)
            {
                return Enumerable.Empty<Zeitraum>();
            }

            // All three note fields are parsed, and the ranges they hold are concatenated.
            return new[]
                          {
                              dutyRosterEntry.Bemerkung,
                              dutyRosterEntry.ShiftNote2,
                              dutyRosterEntry.ShiftNote3
                          }.SelectMany(n => ParseShiftTimes(dutyRosterEntry.Datum, n));
        }

        private static IEnumerable<Zeitraum> ParseShiftTimes(System.DateTime day, string timeAsText)
        {
            // A null or empty note contributes nothing.
            if (string.IsNullOrEmpty(timeAsText))
            {
                return Enumerable.Empty<Zeitraum>();
            }

            // One note can list several ranges separated by "/".
            string[] parts = timeAsText.Split('/');
            // Parts that ParseTimeRange returns null for are dropped; each remaining part becomes
            // a range on the entry's day. The sequence is lazy, and CalculateValue evaluates it
            // once through ToList.
            var firstOrDefault = parts.Select(textPart => new {shiftValue = ts_DateTime.ParseTimeRange(textPart)}).Where(a=>a.shiftValue != null).Select(a => new Zeitraum(day, a.shiftValue.Item1, a.shiftValue.Item2));
            return firstOrDefault;
        }
    }
}
