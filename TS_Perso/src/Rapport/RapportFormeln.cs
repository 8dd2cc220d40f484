namespace Jalbeno.Perso.Rapport
{
    using System.Collections.Generic;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Framework.Annotations;

    /// <summary>
    /// Base for allowance formulas: subclasses fill the per-day and per-week arrays and the
    /// settlement sum in ComputeZulagen.
    /// </summary>
    public abstract class RapportFormeln
    {
        /// <summary>
        /// The m_ zulage pro tag
        /// </summary>
        protected double[] m_ZulageProTag;

        /// <summary>
        /// The m_ zulage pro woche
        /// </summary>
        protected double[] m_ZulageProWoche;

        /// <summary>
        /// The m_ wochen
        /// </summary>
        protected readonly int m_Wochen;

        /// <summary>
        /// The m_ zulage mo summe
        /// </summary>
        protected double m_ZulageMoSumme;

        /// <summary>
        /// Stays null unless a subclass assigns it; none of the formulas shown does.
        /// </summary>
        protected IList<CostUnitValue> m_costUnitValues;

        /// <summary>
        /// The m_daten
        /// </summary>
        protected readonly IDataDienstplanEintrag[] m_daten;

        /// <summary>
        /// The m_ zeitraum
        /// </summary>
        protected readonly Zeitraum m_Zeitraum;

        /// <summary>
        /// The m_ AbrZeitraum
        /// </summary>
        protected Zeitraum m_AbrZeitraum;

        /// <summary>
        /// The m_contract
        /// </summary>
        protected readonly ts_DataPersContract m_contract;

        /// <summary>
        /// The m_parameter
        /// </summary>
        protected readonly ts_DataPersoParameter m_parameter;

        /// <summary>
        /// The m_zeitkonto
        /// </summary>
        protected readonly ts_DataZeitkonten m_zeitkonto;

        /// <summary>
        /// The m_month
        /// </summary>
        protected readonly YearMonth m_month;

        /// <summary>
        /// Initializes a new instance of the <see cref="RapportFormeln" /> class.
        /// </summary>
        /// <param name="zeitkonto">The zeitkonto.</param>
        /// <param name="period">The period.</param>
        /// <param name="abrYearMonth">The abr year month.</param>
        /// <param name="contract">The contract.</param>
        /// <param name="daten">The daten.</param>
        protected RapportFormeln([NotNull] ts_DataZeitkonten zeitkonto, Zeitraum period, YearMonth abrYearMonth, [NotNull] ts_DataPersContract contract, [NotNull] IDataDienstplanEintrag[] daten)
        {
            Requires.NotNull(zeitkonto, "zeitkonto");
            Requires.NotNull(daten, "daten");
            Requires.NotNull(contract, "contract");
            // The period must lie within the range accepted for the base date.
            Requires.IsInRangeOfBaseDatePeriod(period, "period");

            this.m_daten = daten;
            this.m_Zeitraum = period;
            this.m_zeitkonto = zeitkonto;
            this.m_month = abrYearMonth;

            // A year of zero or less means no settlement month was given, so the settlement period
            // falls back to the report period.
            if (abrYearMonth.Year > 0)
            {
                this.m_AbrZeitraum = abrYearMonth.GetZeitraum(this.m_zeitkonto.WoAbrechnung);
            }
            else
            {
                this.m_AbrZeitraum = period;
            }

            this.m_contract = contract;
            this.m_parameter = this.m_contract.ContractType.PersoParameter;
            // One week slot per calendar week the period overlaps, e.g. a 31-day month starting on
            // a Thursday touches 5 or 6 weeks.
            this.m_Wochen = this.m_Zeitraum.GetOverlapWeeks();

            // Per-day slots are indexed from the period start, so index i corresponds to
            // GetDateByIndexTime(i).
            this.m_ZulageProTag = new double[this.m_Zeitraum.NumDays];
            this.m_ZulageProWoche = new double[this.m_Wochen];
        }

        /// <summary>
        /// Berechnet alle Zulagen
        /// </summary>
        public abstract void ComputeZulagen();

        /// <summary>
        /// Gets the datum by index time.
        /// </summary>
        /// <param name="dayindex">The dayindex.</param>
        /// <returns>DateTime.</returns>
        public System.DateTime GetDateByIndexTime(int dayindex)
        {
            return this.m_Zeitraum.Start.AddDays(dayindex);
        }

        /// <summary>
        /// Holt die Zulage pro Tag
        /// </summary>
        /// <returns>Float-Array</returns>
        public double[] GetZulageProTag()
        {
            // Returns the live array, so changes by the caller alter this instance's results.
            return this.m_ZulageProTag;
        }

        public double[] GetZulageProWoche()
        {
            return this.m_ZulageProWoche;
        }

        /// <summary>
        /// Holt die Zulagen summe.
        /// </summary>
        /// <returns>Float.</returns>
        public double GetZulageSum()
        {
            return this.m_ZulageMoSumme;
        }

        [CanBeNull]
        public IList<CostUnitValue> GetCostUnitValues()
        {
            return this.m_costUnitValues;
        }

        /// <summary>
        /// Berechnet die Minuten auf volle Stunden auf- bzw. abrunden.
        /// </summary>
        /// <param name="minutes">Minuten.</param>
        /// <returns>System.Int32.</returns>
        protected static int RoundMinutesInFullHours(int minutes, Round round)
        {
            if (round == Round.Up)
            {
                // Any remainder rounds up to the next hour: 61 minutes becomes 120, 120 stays 120.
                return (minutes/60)*60 + ((minutes % 60 > 0) ? 60 : 0);
            }

            if (round == Round.Down)
            {
                // Truncates to whole hours: 119 minutes becomes 60.
                return (minutes/60)*60;
            }

            // Any other rounding mode returns the minutes unchanged.
            return minutes;
        }

        public Zeitraum AccountingPeriod
        {
            get { return this.m_AbrZeitraum; }
        }

        /// <summary>
        /// True when the remaining weeks of the duty cycle from the month start, counted in days, are
        /// fewer than the days in the month.
        /// </summary>
        protected static bool IsWorkingTimePeriod(ts_DataZyklen workingTimePeriod, int contractOffset, Zeitraum monthPeriod)
        {
            var zyklusOffsetForMonthStart = WorkingTimeModelTools.GetZyklusOffset(monthPeriod.Start, workingTimePeriod.ZyklusWochen.Count, contractOffset);
            var isInDutyCycleRange = (workingTimePeriod.ZyklusWochen.Count - zyklusOffsetForMonthStart) * 7 < monthPeriod.NumDays;
            return isInDutyCycleRange;
        }
    }
}
