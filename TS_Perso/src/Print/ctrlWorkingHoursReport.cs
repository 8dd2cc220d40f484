namespace Jalbeno.Perso.Print
{
    /// <summary>The settings control of the working hours report.</summary>
    public class ctrlWorkingHoursReport : Jalbeno.Perso.Report.Settings.ReportSettingsGrid
    {
    }
}
