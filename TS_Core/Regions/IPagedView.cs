using Jalbeno.Core.Commands;

namespace Jalbeno.Core.Regions
{
    /// <summary>A view whose content is spread over pages in its page host; it is configured when shown and saved as a whole.</summary>
    public interface IPagedView : ISaveableContent, IConfigurable<IViewConfiguration>
    {
        IPageHost PageHost { get; }
    }
}
