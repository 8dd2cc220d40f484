namespace Jalbeno.DataClasses.Formulas.Settings
{
    /// <summary>Settings of a leave model: the upper limit of the leave days of a year (none when null).</summary>
    public class HolidayCalculationModelSettings
    {
        public int? MaxDays { get; set; }
    }
}
