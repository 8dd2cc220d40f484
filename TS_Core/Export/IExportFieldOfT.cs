using System.Globalization;

namespace Jalbeno.Core.Export
{
    /// <summary>A field of the rows (of type T) of a configurable export.</summary>
    public interface IExportField<in T> : IExportField
    {
        /// <summary>The value of the row as text, in the format and culture of the field configuration.</summary>
        string GetValue(T data, string format, CultureInfo culture);
    }
}
