namespace Jalbeno.Perso.Rapport
{
    /// <summary>What the daily salary column shows of an entry (SalaryOfDayFormulaInformation).</summary>
    public enum SalaryOfDayReportColumnOutputStyle
    {
        /// <summary>The daily rate plus the working hours at the hourly rate.</summary>
        CalculatedSalary,
        WorkHours,
        HourlySalaryRate,
        DailySalaryRate
    }
}
