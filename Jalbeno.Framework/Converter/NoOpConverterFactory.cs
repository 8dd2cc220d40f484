using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Converter
{
    /// <summary>A factory for templates without tables of their own: it makes no converter.</summary>
    public class NoOpConverterFactory : ConverterFactoryBase
    {
        public override IConverter GetMergeFieldConverter(string tableName)
        {
            return null;
        }
    }
}
