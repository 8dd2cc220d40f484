using System.Collections.Generic;

namespace Jalbeno.Core
{
    /// <summary>A view as it is opened: its Id and the values it is opened with (PropertyBag).</summary>
    public interface IViewConfiguration
    {
        string Id { get; }

        IDictionary<string, object> PropertyBag { get; }
    }
}
