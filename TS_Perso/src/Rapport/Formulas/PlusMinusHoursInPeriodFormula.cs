/*
 * Computes a plus/minus balance of worked minutes against regular minutes over a multi-week period
 * for one report column. The constructor derives the period from the account's
 * PlusMinusHoursInPeriodFormulaParameter and keeps it only in the month that contains the period's
 * end. ComputeZulagen then sums the daily differences and writes the total into the day of that
 * end date.
 */
using System;
using Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas;
using Jalbeno.DataClasses.Formulas.Settings;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport.Formulas
{
	public class PlusMinusHoursInPeriodFormula : RapportFormeln
	{
        public PlusMinusHoursInPeriodFormula([NotNull] ts_DataZeitkonten zeitkonto, Zeitraum period, YearMonth abrYearMonth, [NotNull] ts_DataPersContract contract, [NotNull] IDataDienstplanEintrag[] daten)
            : base(zeitkonto, period, abrYearMonth, contract, daten)
        {
            var parameter = m_zeitkonto.Settings as PlusMinusHoursInPeriodFormulaParameter;
            if (parameter == null || m_month.IsEmpty)
            {
                return;
            }

            // If the derived period ends in a different month, m_AbrZeitraum is set empty so that
            // ComputeZulagen adds nothing for this month.
            var startDate = GetPeriod(m_month, m_zeitkonto);
            if (!m_month.GetZeitraum(true).ContainsDate(startDate.End, false))
            {
                m_AbrZeitraum = new Zeitraum();
                return;
            }

            m_AbrZeitraum = startDate;
		}

        public static Zeitraum GetPeriod(YearMonth yearMonth, ts_DataZeitkonten timeAccount)
        {
            var parameter = timeAccount.Settings as PlusMinusHoursInPeriodFormulaParameter;
            if (parameter == null)
            {
                return new Zeitraum();
            }

            // The period is anchored on the Sunday returned by GetNextWeekday from the month's
            // first day, so each month maps to a week-aligned period defined by StartMonth and
            // PeriodCount.
            var firstSundayOfMonth = yearMonth.GetFirstDate(true).GetNextWeekday(DayOfWeek.Sunday);

            return PeriodTypeTools.GetFixStartPeriodForWeek(firstSundayOfMonth, parameter.StartMonth, parameter.PeriodCount);
        }

        public override void ComputeZulagen()
        {
            var parameter = m_zeitkonto.Settings as PlusMinusHoursInPeriodFormulaParameter;
            if (parameter == null)
		    {
		        return;
		    }

            if(m_AbrZeitraum.IsEmpty)
            {
                return;
            }

            // m_ZulageMoSumme is a running total. Each entry dated in the period adds
            // TotalWorkingMinutes minus RegularWorkingTimeMinutes. For example, 480 worked against
            // 450 regular adds 30, and 400 against 450 adds -50, giving -20. Null entries and
            // entries outside the period are skipped.
            for(var i = 0; i < m_daten.Length; i++)
            {
                var dpe = m_daten[i];

                //Zuschlag berechnen
                if (dpe != null && m_AbrZeitraum.ContainsDate(dpe.Datum, false))
                {
                    var brutto = dpe.TotalWorkingMinutes;
                    var soll = dpe.RegularWorkingTimeMinutes;
                    var zulagenMinute = brutto - soll;

                    m_ZulageMoSumme += zulagenMinute;
                }

                //automatisch in Array eintragen
                if (GetDateByIndexTime(i) == m_AbrZeitraum.End)
                {
                    m_ZulageProTag[i] = m_ZulageMoSumme;
                }
            }

		}
	}
}
