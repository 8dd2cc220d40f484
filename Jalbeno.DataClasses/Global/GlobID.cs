namespace Jalbeno.DataClasses.Global
{
    /// <summary>The kinds of basic data by their global names.</summary>
    public static class GlobID
    {
        /// <summary>The cast states.</summary>
        public const ts_BasicData CastStatus = ts_BasicData.DataBesetzungStatus;
    }
}
