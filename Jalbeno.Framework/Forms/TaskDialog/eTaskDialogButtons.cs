using System;

namespace Jalbeno.Framework.Forms.TaskDialog
{
    /// <summary>The common buttons of a task dialog.</summary>
    [Flags]
    public enum eTaskDialogButtons
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        OKCancel = OK | Cancel,
        Yes = 4,
        No = 8,
        YesNo = Yes | No,
        Close = 16
    }
}
