using System;

namespace Jalbeno.Dispo.Classic
{
    /// <summary>A view that shows a form of the classic Dispo program, attached by the form's window handle.</summary>
    public interface IDispoClassicView
    {
        /// <summary>The number of the classic form (the view configuration's "formid").</summary>
        int FormId { get; }

        /// <summary>Fits the classic form to the view.</summary>
        void UpdateSize();

        /// <summary>Closes the attached classic form.</summary>
        void DetachFromCom();

        /// <summary>Opens the classic form in the window of the handle, closing a form attached before.</summary>
        void AttachToCom(IntPtr handle);
    }
}
