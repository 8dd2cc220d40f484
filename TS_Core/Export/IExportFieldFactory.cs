using System.Collections.Generic;

namespace Jalbeno.Core.Export
{
    /// <summary>The fields a configurable export offers for its field configurations.</summary>
    public interface IExportFieldFactory
    {
        IEnumerable<IExportField> AvailableFields { get; }
    }
}
