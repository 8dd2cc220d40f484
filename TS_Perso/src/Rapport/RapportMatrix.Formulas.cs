/*
 * Fills the matrix's per-column results from the formulas of time accounts. For each column,
 * ComputeZulagen takes the column and its distinct source columns from GetSourceColumns. It builds
 * a formula per account through CreateFormula, runs it, and adds its day, week and month values
 * into m_zulagen, m_zulagenWo and m_zulageMoSumme. Those arrays are only added to here, never
 * reset, so they must start at zero and be filled once per matrix. Cost unit values are gathered
 * per column, and the accounting period comes from the column's own formula when it has one.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.Rapport.Formulas;

namespace Jalbeno.Perso.Rapport
{
    public partial class RapportMatrix
    {
        /// <summary>
        /// Computes the values of every column: the formula of the column's time account (and of the
        /// accounts of the columns added to it) gives the values per day and week, the month sum, the
        /// cost unit values and the accounting period, which the matrix keeps per column.
        /// </summary>
        private void ComputeZulagen()
        {
            // All time accounts are read from the basic cache once and passed to every monthly
            // formula.
            List<ts_DataZeitkonten> allAccounts = ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.Zeitkonten).ToList();
            for (int col = 0; col < m_spalten.Length; col++)
            {
                ts_DataRapportSpalte column = m_spalten[col];
                // Stays null when no source formula returns cost unit values.
                List<CostUnitValue> costUnitValues = null;
                foreach (ts_DataRapportSpalte source in GetSourceColumns(column))
                {
                    ts_DataZeitkonten account = source.Zeitkonto;
                    // A source without a time account adds nothing. If no source has one, the
                    // column keeps its starting values and a null cost unit list.
                    if (account == null)
                        continue;
                    RapportFormeln formula = CreateFormula(account, source, col, allAccounts);
                    formula.ComputeZulagen();

                    double[] perDay = formula.GetZulageProTag();
                    // Days beyond m_daysCount and weeks beyond the matrix's week rows are dropped,
                    // and a shorter array fills only its own days. Sources add up: 2.0 and 1.5 on
                    // day 0 give 3.5 in the column's day 0.
                    for (int day = 0; day < m_daysCount && day < perDay.Length; day++)
                        m_zulagen[day, col] += perDay[day];
                    double[] perWeek = formula.GetZulageProWoche();
                    for (int week = 0; week < perWeek.Length && week < m_zulagenWo.GetLength(0); week++)
                        m_zulagenWo[week, col] += perWeek[week];
                    m_zulageMoSumme[col] += formula.GetZulageSum();

                    IList<CostUnitValue> values = formula.GetCostUnitValues();
                    if (values != null)
                    {
                        if (costUnitValues == null)
                            costUnitValues = new List<CostUnitValue>();
                        costUnitValues.AddRange(values);
                    }
                    // The column is first in the list, so its own formula sets the period. A later
                    // source sets it only while it is still the default, as when the column itself
                    // has no account; the first such source then wins.
                    if (source == column || m_accountingPeriod[col] == default(Framework.Tools.Zeitraum))
                        m_accountingPeriod[col] = formula.AccountingPeriod;
                }
                // Formulas without cost units leave the column's list to GetCostUnitValue (one value of the sum).
                m_costUnitValues[col] = costUnitValues;
            }
        }

        /// <summary>The column itself and the columns whose values are added to it, each account once.</summary>
        private static IEnumerable<ts_DataRapportSpalte> GetSourceColumns(ts_DataRapportSpalte column)
        {
            // The column comes first, so its own formula is computed first. A source whose
            // ZeitkontoNr is already in the list is skipped, including one matching the column's
            // own. With the column on account 5 and sources on 5, 7 and 7, the list holds the
            // column and the first 7.
            var result = new List<ts_DataRapportSpalte> { column };
            foreach (ts_DataRapportSpalte other in column.FromDifferentAccounts)
            {
                if (result.All(c => c.ZeitkontoNr != other.ZeitkontoNr))
                    result.Add(other);
            }
            return result;
        }

        /// <summary>The report formula of the account's formula; the daily bonus formula for all others.</summary>
        private RapportFormeln CreateFormula(ts_DataZeitkonten account, ts_DataRapportSpalte column, int col, IEnumerable<ts_DataZeitkonten> allAccounts)
        {
            // Kinds not listed fall to the daily bonus formula. It alone uses the visible period,
            // the plan entries and the settings of the passed column. It also receives
            // m_forwardBonusSums[col], which is indexed by the matrix column even when the column
            // passed in is a source added to it. Only the monthly kinds also get the forwards and
            // the account list.
            switch (account.Formula)
            {
                case ts_DataZeitkonten.eFormula.Monthly:
                case ts_DataZeitkonten.eFormula.Quarterly:
                case ts_DataZeitkonten.eFormula.QuarterlyMonthPaid:
                    return new RapportFormelMonthly(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag, m_forwards, allAccounts);
                case ts_DataZeitkonten.eFormula.RHOURS_PLUS:
                case ts_DataZeitkonten.eFormula.RHOURS_MINUS:
                    return new RapportFormelRHours(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                case ts_DataZeitkonten.eFormula.YEAR_DEBIT_DAYS:
                    return new RapportFormelYearDebitDays(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                case ts_DataZeitkonten.eFormula.Ueberstunden:
                case ts_DataZeitkonten.eFormula.nt_ReplacementForUSoll:
                    return new RapportFormelUeberstunden(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                case ts_DataZeitkonten.eFormula.Mehrarbeit:
                    return new RapportFormelMehrAz(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                case ts_DataZeitkonten.eFormula.FreieTageImMonat:
                    return new RapportFormelFreeDaysInMonth(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                case ts_DataZeitkonten.eFormula.PeriodOfWorkWeek:
                    return new RapportFormelExtensionOfWorkWeek(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                case ts_DataZeitkonten.eFormula.PeriodOfWork:
                    return new WorktimeInPeriodReportFormula(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                case ts_DataZeitkonten.eFormula.PlusMinusHoursInPeriod:
                    return new PlusMinusHoursInPeriodFormula(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                case ts_DataZeitkonten.eFormula.StandByDuty:
                    return new StandByDutyReportFormula(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                case ts_DataZeitkonten.eFormula.DebitHours:
                    return new DebitHoursReportFormula(account, m_period, m_abrYearMonth, m_contract, m_alleEintrag);
                default:
                    return new RapportFormelZulagenTaeglich(account, m_period, m_abrYearMonth, VisiblePeriod, m_contract, m_alleEintrag, m_alleEintragPlan,
                        column.NumberOfDays, m_forwardBonusSums[col], column.FormulaSettings);
            }
        }
    }
}
