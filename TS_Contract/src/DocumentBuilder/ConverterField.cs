using System.Linq;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Contract.DocumentBuilder
{
    /// <summary>The merge fields of a converter (with its prefix), one per line, for the list of the fields a template may use.</summary>
    internal class ConverterField : IDocumentBuilderField
    {
        private readonly IConverter m_converter;

        public ConverterField(IConverter converter)
        {
            m_converter = converter;
        }

        public void Print(Aspose.Words.DocumentBuilder builder, int intendationLevel)
        {
            string intendation = new string('\t', intendationLevel);
            foreach (var field in m_converter.GetFieldNamesAndDescriptions().OrderBy(f => f.Key))
            {
                builder.Write(intendation + m_converter.FieldNamePrefix + field.Key);
                if (!string.IsNullOrEmpty(field.Value))
                    builder.Write("\t" + field.Value);
                builder.Write("\v");
            }
        }
    }
}
