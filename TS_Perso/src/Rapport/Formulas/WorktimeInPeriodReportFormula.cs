/*
 * Calculates per-entry bonus values for accounts with WorkTimeInPeriodSettings, only for roster
 * entries inside an evaluation period that can span several months from a fixed start month. An
 * entry adds to a running count when its result exceeds CountFromMinutes. A day gets a bonus only
 * while that count is within MinCount and MaxCount, where zero means no limit. The bonus is the
 * result minus BonusFromMinutes, never below zero. Only days in the accounting period add to the
 * sum.
 */
using System;
using Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas;
using Jalbeno.DataClasses.Formulas.Settings;

namespace Jalbeno.Perso.Rapport.Formulas
{

    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.TimeAccountSettings;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Framework.Annotations;

    /// <summary>
    /// Computes any bonus hours for work of shifts in a given period.
    /// </summary>
    public class WorktimeInPeriodReportFormula : RapportFormeln
    {
        /// <summary>
        /// With WorkTimeInPeriodSettings, the period is built by PeriodTypeTools from the start
        /// month and month count for the given month; otherwise it is the month's own period.
        /// </summary>
        public static Zeitraum GetPeriod(YearMonth yearMonth, ts_DataZeitkonten zeitkonto)
        {
            var settings = zeitkonto.Settings as WorkTimeInPeriodSettings;
            if (settings != null)
            {
                YearMonth startMonth = settings.StartMonth;
                Zeitraum zp = PeriodTypeTools.GetFixStartPeriodForMonth(yearMonth, startMonth, settings.MonthCount, zeitkonto.WoAbrechnung);

                return zp;
            }
            return yearMonth.GetZeitraum(zeitkonto.WoAbrechnung);
        }
        public WorktimeInPeriodReportFormula([NotNull]ts_DataZeitkonten zeitkonto, Zeitraum period, YearMonth abrYearMonth, [NotNull]ts_DataPersContract contract, [NotNull]IDataDienstplanEintrag[] daten) : base(zeitkonto, period, abrYearMonth, contract, daten)
        {
        }

        public override void ComputeZulagen()
        {
            var settings = m_zeitkonto.Settings as WorkTimeInPeriodSettings;
            if (settings == null)
            {
                return;
            }
            int entryCount = 0;

            // When no month is set, the accounting period is used as the evaluation period.
            var currentPeriod = this.m_month.IsEmpty ? this.m_AbrZeitraum : GetPeriod(this.m_month, m_zeitkonto);

            // Implemented Business Logic:
            // For Entry within some specification:
            //  - count entrys
            //  - compute bonus hours
            // If Count of Entrys in Period within some specification:
            //  - add Bonushours

            for (int i = 0; i < m_daten.Length; i++)
            {
                IDataDienstplanEintrag currentEntry = m_daten[i];
                if (currentEntry == null)
                {
                    continue;
                }

                // Entries outside the evaluation period are neither counted nor paid.
                if (!currentPeriod.ContainsDate(currentEntry.Datum))
                    continue;

                var bonusHours = WorkTimeInPeriodFormula.GetEntryResult((WorkTimeInPeriodFormulaParameter)settings, currentEntry);

                // For example, with CountFromMinutes 60 a result of 90 is counted, while a result
                // of exactly 60 is not.
                if (bonusHours - settings.CountFromMinutes > 0)
                {
                    entryCount++;
                }

                // With MinCount 3 the first two counted entries get nothing; once the count
                // reaches 3, every later entry in the period passes this check, even one that was
                // not counted.
                if (settings.MinCount != 0 && entryCount < settings.MinCount)
                {
                    continue;
                }

                // With MaxCount 5, the sixth counted entry and all entries after it are skipped.
                if (settings.MaxCount != 0 && entryCount > settings.MaxCount)
                {
                    continue;
                }

                // For example, a result of 120 with BonusFromMinutes 30 gives 90, and a result of
                // 20 gives 0; skipped days keep their initial 0.
                m_ZulageProTag[i] = Math.Max(0, bonusHours - settings.BonusFromMinutes);

                if (this.m_AbrZeitraum.ContainsDate(currentEntry.Datum))
                {
                    this.m_ZulageMoSumme += m_ZulageProTag[i];
                }
            }
        }
    }
}
