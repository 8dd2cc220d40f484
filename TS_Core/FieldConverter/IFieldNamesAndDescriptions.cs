using System.Collections.Generic;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>A converter that lists the full names of all its fields (those of its sub converters included).</summary>
    public interface IFieldNamesAndDescriptions
    {
        IDictionary<string, string> GetFieldNamesAndDescriptions();
    }
}
