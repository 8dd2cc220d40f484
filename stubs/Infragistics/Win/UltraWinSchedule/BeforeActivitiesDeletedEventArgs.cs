// Stand-in for Infragistics.Win.UltraWinSchedule.BeforeActivitiesDeletedEventArgs
// (Infragistics): the user is about to delete the selected appointments; Cancel stops it and
// DisplayPromptMsg false skips the control's own question.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    public class BeforeActivitiesDeletedEventArgs : CancelEventArgs
    {
        public BeforeActivitiesDeletedEventArgs()
        {
            DisplayPromptMsg = true;
        }

        public bool DisplayPromptMsg { get; set; }
    }
}
