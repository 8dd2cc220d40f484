namespace Jalbeno.DataClasses.Global
{
    public static partial class ts_evt
    {
        /// <summary>Whether changes of activities are written to their history (off for bulk saves).</summary>
        public static bool UpdateLog { get; set; } = true;
    }
}
