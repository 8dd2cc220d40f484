/*
 * Computes the overtime allowance in minutes for one settlement month from a time account's
 * formula and stores it in m_ZulageMoSumme. ComputeZulagen picks the monthly, quarterly or
 * quarterly-month-paid calculation from the account's Formula. Each calculation returns 0 when its
 * settings are missing or the month does not qualify. The quarterly paths read their totals from
 * the forwards object, which counts only when it is a QuertalyForwards. The quarterly-month-paid
 * path borrows the settings of the first Quarterly account in the full account list.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport {
    public class RapportFormelMonthly : RapportFormeln {
        [CanBeNull]
        private readonly object m_forwards;
        private readonly IEnumerable<ts_DataZeitkonten> m_allTimeAccount;

        public RapportFormelMonthly(ts_DataZeitkonten zeittkonto, Zeitraum period, YearMonth abrYearMonth, [NotNull]ts_DataPersContract contract, [NotNull]IDataDienstplanEintrag[] daten, [CanBeNull]object forwards, IEnumerable<ts_DataZeitkonten> allTimeAccount)
            : base(zeittkonto, period, abrYearMonth, contract, daten) {
            m_forwards = forwards;
            m_allTimeAccount = allTimeAccount;
        }

        /// <summary>
        /// Adds up the day entries dated inside the month's settlement period and returns only the
        /// part above FromMinutes; for example 2700 summed minutes with FromMinutes 2400 give 300,
        /// while 2300 give 0.
        /// </summary>
        private int CalcualateMonth(MonthlyOvertimeSettings mos) {
            var zulageSumme = 0;

            if (mos == null)
                return 0;

            if (mos.WithoutLastMonthOfQuarter && m_month.IsEndOfQuartal)
                return 0;

            var zeitraum = m_month.GetZeitraum(m_zeitkonto.WoAbrechnung);

            for (int i = 0; i < m_ZulageProTag.Length; i++) {
                if (m_daten[i] != null && zeitraum.ContainsDate(m_daten[i].Datum, false)) {
                    if (mos.OnlyPrensentTime)
                        zulageSumme += m_daten[i].WorkingMinutes;
                    else
                        zulageSumme += m_daten[i].TotalWorkingMinutes;
                }
            }
            if (zulageSumme - mos.FromMinutes > 0)
                return zulageSumme - mos.FromMinutes;
            else
                return 0;
        }

        /// <summary>
        /// Only at quarter end: the quarter's minutes minus FromMinutes, less the monthly minutes
        /// already paid when SubstractMonthlyHours is set, floored at 0; for example 10000 - 8000 -
        /// 1500 gives 500.
        /// </summary>
        private int CalcualateQuarter(QuarterlyOvertimeSettings qos) {
            if (qos == null)
                return 0;

            if (!m_month.IsEndOfQuartal)
                return 0;

            var forwards = m_forwards as QuertalyForwards;
            if (forwards == null)
                return 0;

            var zulageSumme = forwards.QuartalWorkingMinutes - qos.FromMinutes;
            if (qos.SubstractMonthlyHours)
                zulageSumme -= forwards.MonthlyPaidOutMinutes;

            if (zulageSumme <= 0)
                return 0;
            return zulageSumme;
        }

        private int CalcualateQuarterMonth(QuarterlyOvertimeSettings qos) {
            if (qos == null)
                return 0;
            if (!m_month.IsEndOfQuartal)
                return 0;

            var forwards = m_forwards as QuertalyForwards;
            if (forwards == null)
                return 0;

            // Takes the quarterly surplus and removes the monthly minutes already paid, e.g. 2000
            // - 1500 gives 500.
            return CalcualateQuarter(qos) - forwards.MonthlyPaidOutMinutes;
        }

        public override void ComputeZulagen() {
            // An unset month (default YearMonth) produces no allowance.
            if (m_month == default(YearMonth)) {
                m_ZulageMoSumme = 0;
                return;
            }

            if (m_zeitkonto.Formula == ts_DataZeitkonten.eFormula.Monthly) {
                m_ZulageMoSumme = CalcualateMonth(m_zeitkonto.Settings as MonthlyOvertimeSettings);
            } else if (m_zeitkonto.Formula == ts_DataZeitkonten.eFormula.Quarterly) {
                m_ZulageMoSumme = CalcualateQuarter(m_zeitkonto.Settings as QuarterlyOvertimeSettings);
            } else if (m_zeitkonto.Formula == ts_DataZeitkonten.eFormula.QuarterlyMonthPaid) {
                object qos = null;
                // QuarterlyMonthPaid accounts use the settings of the first Quarterly account in
                // the full list; without one, the null settings make the result 0. Formulas not
                // handled here leave m_ZulageMoSumme untouched.
                var account = m_allTimeAccount.FirstOrDefault(n => n.Formula == ts_DataZeitkonten.eFormula.Quarterly);
                if (account != null)
                    qos = account.Settings;
                m_ZulageMoSumme = CalcualateQuarterMonth(qos as QuarterlyOvertimeSettings);
            }
        }

    }
}
