namespace Jalbeno.Report
{
    /// <summary>The settings control of the leave report.</summary>
    public class ctrlUrlaubsReportSettings : Jalbeno.Perso.Report.Settings.ReportSettingsGrid
    {
    }
}
