namespace Jalbeno.Perso.Report
{
    /// <summary>The settings control of the plan/actual report.</summary>
    public class PlanActualReportSettings : Jalbeno.Perso.Report.Settings.ReportSettingsGrid
    {
    }
}
