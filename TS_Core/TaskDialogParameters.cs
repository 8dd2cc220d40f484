using Jalbeno.Framework.Forms.TaskDialog;

namespace Jalbeno.Core
{
    /// <summary>What a task dialog of the message service shows: instructions, common buttons and command buttons (separated by '|').</summary>
    public class TaskDialogParameters
    {
        public string Title { get; set; }

        public string MainInstructions { get; set; }

        public eTaskDialogButtons Buttons { get; set; }

        public string CommandButtons { get; set; }

        public eSysIcons MainIcon { get; set; }
    }
}
