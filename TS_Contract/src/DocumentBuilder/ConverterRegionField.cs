/*
 * Writes a named merge region into a template: a start marker, then the converter's fields one tab
 * deeper, then an end marker.
 */
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Contract.DocumentBuilder
{
    /// <summary>A merge region of a template (TableStart:name ... TableEnd:name) with the fields of its converter inside.</summary>
    internal class ConverterRegionField : IDocumentBuilderField
    {
        private readonly IConverter m_converter;
        private readonly string m_regionName;

        public ConverterRegionField(IConverter converter, string regionName)
        {
            m_converter = converter;
            m_regionName = regionName;
        }

        public void Print(Aspose.Words.DocumentBuilder builder, int intendationLevel)
        {
            string intendation = new string('\t', intendationLevel);
            // Each marker gets the level's tabs and ends with a line break (\v in Aspose.Words),
            // so markers and fields stay on separate lines.
            builder.Write(intendation + "TableStart:" + m_regionName + "\v");
            new ConverterField(m_converter).Print(builder, intendationLevel + 1);
            builder.Write(intendation + "TableEnd:" + m_regionName + "\v");
        }
    }
}
