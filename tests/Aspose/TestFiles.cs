using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;

namespace Jalbeno.Tests.Aspose
{
    /// <summary>Temporary files and the text of written documents, read back with other libraries.</summary>
    internal static class TestFiles
    {
        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "jalbeno-" + Guid.NewGuid().ToString("N") + "." + extension);
        }

        /// <summary>The body text of a .docx, paragraphs and table cells separated by '|'.</summary>
        public static string DocxText(string path)
        {
            using (var doc = WordprocessingDocument.Open(path, false))
            {
                var body = doc.MainDocumentPart.Document.Body;
                return string.Join("|", body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(p => p.InnerText));
            }
        }
    }
}
