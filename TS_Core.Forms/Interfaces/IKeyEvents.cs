using Jalbeno.Core.Forms.Regions;

namespace Jalbeno.Core.Forms.Interfaces
{
    /// <summary>A part of a view that takes the shortcut keys the view passes on.</summary>
    public interface IKeyEvents
    {
        void ProcessShortCutDown(ShortCutEventArgs e);
    }
}
