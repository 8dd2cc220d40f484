/*
 * Computes the salary-of-day report column from an entry's total working minutes and from the
 * hourly and daily rates. The rates come from the salary level data that the entry's contract
 * gives for the entry date. The output style selects the calculated salary, the hours worked, or
 * either rate alone, and missing settings or an unknown style give 0. Sums are shown only for
 * hours and calculated salary.
 */
using System;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Report;
using Jalbeno.Framework.Annotations;
using ts_DataZeitkonten = Jalbeno.DataClasses.Perso.ts_DataZeitkonten;

namespace Jalbeno.Perso.Rapport
{
    public class SalaryOfDayFormulaInformation : IFormulaInformation
    {
        #region IFormulaInformation

        public ts_DataZeitkonten.eFormula FormulaId
        {
            get { return ts_DataZeitkonten.eFormula.SalaryOfDayFormula; }
        }

        public Type ReportColumnSettingsType
        {
            get { return typeof(SalaryOfDayReportColumnSettings); }
        }

        public object GetValue([NotNull] IDataDienstplanEintrag entry, ts_DataZeitkonten timeAccount, object reportColumnSettings)
        {
            var settings = reportColumnSettings as SalaryOfDayReportColumnSettings;
            if (settings == null)
            {
                return 0;
            }

            switch (settings.OutputStyle)
            {
                case SalaryOfDayReportColumnOutputStyle.CalculatedSalary:
                    // Daily rate plus hours times hourly rate. For example, 450 minutes at 20 per
                    // hour with a daily rate of 10 gives 10 + 7.5 × 20 = 160.
                    return GetDailyRateOfContract(entry) + (entry.TotalWorkingMinutes / 60.0) * GetHourlyRateOfContract(entry);
                case SalaryOfDayReportColumnOutputStyle.WorkHours:
                    // Dividing by 60.0 yields fractional hours, so 90 minutes gives 1.5.
                    return entry.TotalWorkingMinutes / 60.0;
                case SalaryOfDayReportColumnOutputStyle.HourlySalaryRate:
                    return GetHourlyRateOfContract(entry);
                case SalaryOfDayReportColumnOutputStyle.DailySalaryRate:
                    return GetDailyRateOfContract(entry);
                default:
                    return 0;
            }
        }

        public bool ShowSum(object reportColumnSettings)
        {
            var settings = reportColumnSettings as SalaryOfDayReportColumnSettings;
            if (settings == null)
            {
                // Missing settings default to showing a sum.
                return true;
            }

            return settings.OutputStyle.EqualsAny(SalaryOfDayReportColumnOutputStyle.WorkHours, SalaryOfDayReportColumnOutputStyle.CalculatedSalary);
        }

        #endregion

        #region private

        /// <summary>
        /// A missing contract, or no salary level data for the entry date, gives 0.
        /// GetDailyRateOfContract follows the same path for the daily rate.
        /// </summary>
        private static double GetHourlyRateOfContract([NotNull] IDataDienstplanEintrag entry)
        {
            if (entry.Vertrag == null)
            {
                return 0;
            }

            DataClasses.Personal.ts_DataSalaryLevelData salaryLevelData = entry.Vertrag.GetSalaryLevelData(entry.Datum);
            if (salaryLevelData != null)
            {
                return salaryLevelData.HourlyRate;
            }

            return 0;
        }

        private static double GetDailyRateOfContract([NotNull] IDataDienstplanEintrag entry)
        {
            if (entry.Vertrag == null)
            {
                return 0;
            }

            DataClasses.Personal.ts_DataSalaryLevelData salaryLevelData = entry.Vertrag.GetSalaryLevelData(entry.Datum);
            if (salaryLevelData != null)
            {
                return salaryLevelData.DailyRate;
            }

            return 0;
        }

        #endregion
    }
}
