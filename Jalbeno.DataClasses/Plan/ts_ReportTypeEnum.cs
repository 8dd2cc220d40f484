namespace Jalbeno.DataClasses.Plan
{
    /// <summary>Kinds of documents (tsReportType) by the names of the contract tab.</summary>
    public static class ts_ReportTypeEnum
    {
        public const tsReportType rtVertrag = tsReportType.rtVertrag;
    }
}
