namespace Jalbeno.Core
{
    /// <summary>The answer to a task dialog: the common button and the index of the chosen command button.</summary>
    public class TaskDialogResult
    {
        public MessageServiceResult DialogResult { get; set; }

        public int CommandButtonResult { get; set; }
    }
}
