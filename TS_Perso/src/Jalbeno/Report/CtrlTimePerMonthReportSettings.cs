namespace Jalbeno.Report
{
    /// <summary>The settings control of the working time per month report.</summary>
    public class CtrlTimePerMonthReportSettings : Jalbeno.Perso.Report.Settings.ReportSettingsGrid
    {
    }
}
