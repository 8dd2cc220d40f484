using System;

namespace Jalbeno.Dispo.Classic
{
    /// <summary>The classic Dispo program, which opens, fits and closes its forms in windows of this program.</summary>
    public interface IDispoClassicService
    {
        void OpenForm(int formId, IntPtr handle);

        void ResizeForm(int formId);

        void CloseForm(int formId, IntPtr handle);
    }
}
