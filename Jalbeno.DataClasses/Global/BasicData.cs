namespace Jalbeno.DataClasses.Global
{
    /// <summary>Kinds of basic data (ts_BasicData) by the names of the vCard import.</summary>
    public static class BasicData
    {
        public const ts_BasicData PKomTyp = ts_BasicData.KommunikationArten;
        public const ts_BasicData Anrede = ts_BasicData.Anrede;
        public const ts_BasicData Land = ts_BasicData.Land;
    }
}
