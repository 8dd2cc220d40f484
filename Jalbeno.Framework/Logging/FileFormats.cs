namespace Jalbeno.Framework.Logging
{
    /// <summary>Which files ts_Logging writes to.</summary>
    public enum FileFormats
    {
        /// <summary>One file per program run, named after its start time and process.</summary>
        TxtSeperateFileForEachSession
    }
}
