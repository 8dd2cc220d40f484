using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A field that is a table (a region of a template) of items of a row.</summary>
    public interface IListConverterField<in T>
    {
        /// <summary>The converter of the row's items that the filter accepts for the values (none keeps all).</summary>
        IConverter CreateConverter(T data, string[] filterValues);
    }
}
