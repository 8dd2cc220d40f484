// Stand-in for Aspose.Words (not to be had): the visible text of a document for the plain
// writers: paragraphs (field results, no field codes) and table rows as tab-separated cells.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Aspose.Words.Fields;
using Aspose.Words.Tables;

namespace Aspose.Words.Io
{
    internal static class PlainText
    {
        /// <summary>One entry per paragraph or table row; a row's cells are the inner lists.</summary>
        public static IEnumerable<List<string>> Blocks(Document doc)
        {
            foreach (Section section in doc.Sections)
                foreach (Node node in section.Body.m_children)
                {
                    if (node is Paragraph)
                        yield return new List<string> { Text((Paragraph)node) };
                    else if (node is Table)
                        foreach (Row row in ((Table)node).m_children.OfType<Row>())
                            yield return row.m_children.OfType<Cell>().Select(c => string.Join("\n", c.Descendants().OfType<Paragraph>().Select(Text))).ToList();
                }
        }

        public static string Text(Paragraph paragraph)
        {
            var sb = new StringBuilder();
            int depth = 0;
            var inCode = new Stack<bool>();
            foreach (Node node in paragraph.m_children)
            {
                if (node is FieldStart) { inCode.Push(true); continue; }
                if (node is FieldSeparator) { if (inCode.Count > 0) { inCode.Pop(); inCode.Push(false); } continue; }
                if (node is FieldEnd) { if (inCode.Count > 0) inCode.Pop(); continue; }
                if (node is Run && !(inCode.Count > 0 && inCode.Peek()))
                    sb.Append(((Run)node).Text);
            }
            return sb.ToString();
        }
    }
}
