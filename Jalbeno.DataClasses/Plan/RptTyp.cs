namespace Jalbeno.DataClasses.Plan
{
    /// <summary>Kinds of documents (tsReportType) by the names of the contract search.</summary>
    public static class RptTyp
    {
        public const tsReportType KONTRAKT = tsReportType.KONTRAKT;
    }
}
