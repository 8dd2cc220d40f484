namespace Jalbeno.Perso.Print
{
    /// <summary>The settings control of the month sum print.</summary>
    public class RapportMonthSumPrintSettingsControl : Jalbeno.Perso.Report.Settings.ReportSettingsGrid
    {
    }
}
