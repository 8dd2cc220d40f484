using System;

namespace Jalbeno.Core.Export
{
    /// <summary>A date field; empty when the row has no date.</summary>
    public abstract class NullableDateTimeExportField<T> : DynamicExportField<T, DateTime?>
    {
        protected NullableDateTimeExportField(Func<T, DateTime?> getValue)
            : base(getValue)
        {
        }
    }
}
