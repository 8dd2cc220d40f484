/*
 * Builds the difficulty bonus report column for one entry. It keeps the entry's ZulagenWert items
 * whose Wert is nonzero and whose Zulage is in the time account's Zulagen. Each kept item becomes
 * a CostUnitValue dated to the entry and labelled with the bonus name. The column's output style
 * picks the number each item carries: raw value, percentage, special hourly wage, wage-difference
 * result, percentage-based result, or contract hourly wage. When the time account's settings are
 * HandicapBonusSettings with Number set, most styles count instead, reporting 1 where they would
 * report an amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Report;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using ts_DataZeitkonten = Jalbeno.DataClasses.Perso.ts_DataZeitkonten;

namespace Jalbeno.Perso.Rapport
{
    public class DifficultyBonusFormulaInformation : IFormulaInformation
    {
        #region IFormulaInformation

        public ts_DataZeitkonten.eFormula FormulaId
        {
            get { return ts_DataZeitkonten.eFormula.DifficultyBonusFormula; }
        }

        public Type ReportColumnSettingsType
        {
            get { return typeof(DifficultyBonusReportColumnSettings); }
        }

        public object GetValue([NotNull] IDataDienstplanEintrag entry, [NotNull] ts_DataZeitkonten timeAccount, object reportColumnSettings)
        {
            var settings = reportColumnSettings as DifficultyBonusReportColumnSettings;
            if (settings == null)
            {
                // Without matching settings the result is an empty list rather than 0, so callers
                // still receive a CostUnitValue list.
                return new List<CostUnitValue>(0);
            }

            // The counting flag is worked out once per entry and passed to every value helper.
            bool outputCount = OutputCount(timeAccount);
            var bonuses = timeAccount.Zulagen;
            // Only nonzero bonus values whose bonus type is assigned to this time account
            // contribute.
            var entryBonuses = from n in entry.ZulagenWert
                               where n.Wert != 0 && bonuses.Contains(n.Zulage)
                               select n;

            List<CostUnitValue> result = entryBonuses.Select(
                n => new CostUnitValue(n.CostUnit, GetBonusEntryValue(n, outputCount, settings), new Zeitraum(entry.Datum)) { Note = n.Zulage.Name }
            ).ToList();
            return result;
        }

        /// <summary>
        /// Sums are shown for Value, Result and PercentageResult. They are not shown for
        /// Percentage, SpecialHourWage or ContractHourWage. Missing settings default to showing a
        /// sum.
        /// </summary>
        public bool ShowSum(object reportColumnSettings)
        {
            var settings = reportColumnSettings as DifficultyBonusReportColumnSettings;
            if (settings == null)
            {
                return true;
            }

            return settings.DifficultyBonusReportColumnOutputStyle.EqualsAny(DifficultyBonusReportColumnOutputStyle.Value, DifficultyBonusReportColumnOutputStyle.Result, DifficultyBonusReportColumnOutputStyle.PercentageResult);
        }

        #endregion

        #region private

        private double GetBonusEntryValue([NotNull] ts_DataZulagenDienstplan entryBonus, bool outputCount, DifficultyBonusReportColumnSettings settings)
        {
            // An unrecognised style falls back to the plain value.
            switch (settings.DifficultyBonusReportColumnOutputStyle)
            {
                case DifficultyBonusReportColumnOutputStyle.Value:
                    return GetValueValue(entryBonus, outputCount);
                case DifficultyBonusReportColumnOutputStyle.Percentage:
                    return GetPercentageValue(entryBonus, outputCount);
                case DifficultyBonusReportColumnOutputStyle.SpecialHourWage:
                    return GetSpecialHourWageValue(entryBonus, outputCount);
                case DifficultyBonusReportColumnOutputStyle.Result:
                    return GetResultValue(entryBonus, outputCount);
                case DifficultyBonusReportColumnOutputStyle.PercentageResult:
                    return GetPercentageResultValue(entryBonus, outputCount);
                case DifficultyBonusReportColumnOutputStyle.ContractHourWage:
                    return GetHourlyWageByContract(entryBonus);
                default:
                    return GetValueValue(entryBonus, outputCount);
            }
        }

        /// <summary>
        /// In counting mode this returns 1. Otherwise it computes contract hourly wage × percentage
        /// / 100 × value. For example, wage 20, percentage 25 and value 4 give 20 × 25 / 100 × 4 =
        /// 20.
        /// </summary>
        private double GetPercentageResultValue([NotNull] ts_DataZulagenDienstplan entryBonus, bool outputCount)
        {
            if (outputCount)
            {
                return 1;
            }

            double hour = GetHourlyWageByContract(entryBonus);
            double percentage = GetPercentageValue(entryBonus, outputCount);
            double value = GetValueValue(entryBonus, outputCount);
            return hour * percentage / 100 * value;
        }

        /// <summary>
        /// In counting mode this returns 1. Otherwise it returns the wage difference times the
        /// value. For example, special wage 25, contract wage 20 and value 3 give (25 − 20) × 3 =
        /// 15. A missing contract wage counts as 0, leaving the full special wage times value.
        /// </summary>
        private double GetResultValue([NotNull] ts_DataZulagenDienstplan entryBonus, bool outputCount)
        {
            if (outputCount)
            {
                return 1;
            }

            double higherHour = GetSpecialHourWageValue(entryBonus, outputCount);
            double contractHour = GetHourlyWageByContract(entryBonus);
            double value = GetValueValue(entryBonus, outputCount);
            return (higherHour - contractHour) * value;
        }

        /// <summary>
        /// Uses the first contract role that is a period fee, has a salary level, and has a period
        /// containing the entry date. With no entry, no roles or no such role, the wage is 0. It
        /// passes false to GetHourWage, so the real rate is returned even in counting mode.
        /// </summary>
        private static double GetHourlyWageByContract([NotNull] ts_DataZulagenDienstplan entryBonus)
        {
            if (entryBonus.DienstplanEintrag == null || entryBonus.DienstplanEintrag.Vertrag.ContractRolle.Count == 0)
            {
                return 0;
            }

            var periodFee = entryBonus.DienstplanEintrag.Vertrag.ContractRolle.FirstOrDefault(c => c.IsPeriodFee && c.SalaryLevel != null && c.Period.ContainsDate(entryBonus.DienstplanEintrag.Datum, false));
            if (periodFee != null)
            {
                return GetHourWage(periodFee.SalaryLevel, entryBonus.DienstplanEintrag.Datum, false);
            }
            return 0;
        }

        private static double GetSpecialHourWageValue([NotNull] ts_DataZulagenDienstplan entryBonus, bool outputCount)
        {
            // Needs a bonus salary level that has level data, plus an entry to take the date from;
            // otherwise the result is 0.
            if (entryBonus.BonusSalaryLevel == null || entryBonus.BonusSalaryLevel.SalaryLevelData == null || entryBonus.DienstplanEintrag == null)
            {
                return 0;
            }

            return GetHourWage(entryBonus.BonusSalaryLevel, entryBonus.DienstplanEintrag.Datum, outputCount);
        }

        private static double GetHourWage(DataClasses.Personal.ts_DataSalaryLevel salaryLevel, DateTime date, bool outputCount)
        {
            // Takes the first salary level data whose validity period contains the date. If none
            // is valid the result is 0 even in counting mode, so counting reports 1 only where a
            // rate exists.
            var sld = salaryLevel.SalaryLevelData.FirstOrDefault(sld1 => sld1.ValidPeriod.ContainsDate(date, false));
            if (sld == null)
            {
                return 0;
            }

            if (outputCount)
            {
                return 1;
            }
            return sld.HourlyRate;
        }

        private static double GetPercentageValue([NotNull] ts_DataZulagenDienstplan entryBonus, bool outputCount)
        {
            // A missing percentage yields 0 in both modes.
            if (entryBonus.Percentage == null)
            {
                return 0;
            }

            if (outputCount)
            {
                return 1;
            }
            return entryBonus.Percentage.Value;
        }

        private static double GetValueValue([NotNull] ts_DataZulagenDienstplan entryBonus, bool outputCount)
        {
            // Counting mode returns 1 for any nonzero value before any multiplier is applied.
            if (entryBonus.Wert != 0 && outputCount)
            {
                return 1;
            }
            // A day-fee multiplier bonus becomes value × multiplier × the contract's day fee for
            // the entry date, rounded to 2 decimals. For example, 2 × 1.5 × 80 = 240.
            if (entryBonus.Zulage.IsDayFeeMultiplier)
            {
                return Math.Round(entryBonus.Wert * entryBonus.Zulage.Multiplier * GetDayFee(entryBonus.DienstplanEintrag.Vertrag, entryBonus.DienstplanEintrag.Datum), 2);
            }
            return entryBonus.Wert;
        }

        private static double GetDayFee(DataClasses.Personal.ts_DataPersContract contract, DateTime date)
        {
            return DataClasses.Personal.ts_DataPersContractRolle.GetDayFeeByDate(contract, date);
        }

        private static bool OutputCount([NotNull] ts_DataZeitkonten timeAccount)
        {
            // Any other settings type, or null, means amounts are reported instead of counts.
            var settings = timeAccount.Settings as HandicapBonusSettings;
            return settings != null && settings.Number;
        }

        #endregion
    }
}
