namespace Jalbeno.Core.Services
{
    /// <summary>What a file operation does when the file cannot be written or read.</summary>
    public enum FileErrorAction
    {
        /// <summary>It ends, reporting the error.</summary>
        Cancel = 0,
        /// <summary>It asks whether to try again.</summary>
        Retry = 1,
        /// <summary>It asks whether to try again (yes), go on (no) or cancel.</summary>
        AskYesNoCancel = Retry
    }
}
