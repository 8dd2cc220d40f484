using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// The content of a <see cref="frmTaskDialogLayout"/>: its control, the instruction and text above it, the
    /// texts of the OK and cancel buttons (raising OkTextChanged and CancelChanged when they can be used or
    /// not) and what the buttons do.
    /// </summary>
    public interface ITaskDialogContent
    {
        Control ContentControl { get; }

        string OkText { get; }

        string CancelText { get; }

        Image Symbol { get; }

        string Instruction { get; }

        string Content { get; }

        event OkChangeEventHandler OkTextChanged;

        event OkChangeEventHandler CancelChanged;

        frmTaskDialogLayout Dialog { get; set; }

        /// <summary>Called by the OK button; the result closes the dialog unless it is None.</summary>
        DialogResult OnOk();

        /// <summary>Called by the cancel button; the result closes the dialog unless it is None.</summary>
        DialogResult OnCancel();

        void OnClose(DialogResult result);
    }
}
