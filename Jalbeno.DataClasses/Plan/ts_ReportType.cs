namespace Jalbeno.DataClasses.Plan
{
    /// <summary>Kinds of documents (tsReportType) by the names of the contract views.</summary>
    public static class ts_ReportType
    {
        public const tsReportType DatasheetGD = tsReportType.DatasheetGD;
    }
}
