// Stand-in for Aspose.Words (not to be had): a plain RTF of the document's paragraphs and table
// rows (cells tab-separated).
using System.IO;
using System.Text;

namespace Aspose.Words.Io
{
    internal static class RtfWriter
    {
        public static void Write(Document doc, Stream stream)
        {
            // Every paragraph comes out in 10-point Arial; Aspose.Words instead writes each run's
            // own font and formatting.
            var sb = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 ");
            foreach (var block in PlainText.Blocks(doc))
                sb.Append(Escape(string.Join("\t", block))).Append(@"\par ");
            sb.Append("}");
            var bytes = Encoding.ASCII.GetBytes(sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\t') sb.Append(@"\tab ");
                else if (c == '\n' || c == '\v') sb.Append(@"\line ");
                else if (c > 127) sb.Append(@"\u").Append((short)c).Append('?');
                else if (c >= ' ') sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
