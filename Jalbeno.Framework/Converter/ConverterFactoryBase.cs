using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Converter
{
    /// <summary>Makes the converters of tables named in a template's merge fields.</summary>
    public abstract class ConverterFactoryBase
    {
        /// <summary>The converter of the named table, or null.</summary>
        public abstract IConverter GetMergeFieldConverter(string tableName);
    }
}
