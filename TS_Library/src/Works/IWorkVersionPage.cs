using Jalbeno.Core.Regions;

namespace Jalbeno.Library.Works
{
    /// <summary>A page of the work details view that shows and saves the selected version (its PageModel), placed by OrderIndex.</summary>
    public interface IWorkVersionPage : IPage, ISaveableContent
    {
        int OrderIndex { get; }
    }
}
