using Jalbeno.Framework.Converter;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>A converter factory that knows no tables: table fields of a template stay empty.</summary>
    public class NoOpConverterFactory : ConverterFactoryBase
    {
        public override IConverter GetMergeFieldConverter(string tableName)
        {
            return null;
        }
    }
}
