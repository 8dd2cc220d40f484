// Stand-in for Aspose.Words (not to be had): a plain OpenDocument text (.odt) of the document's
// paragraphs and tables.
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace Aspose.Words.Io
{
    internal static class OdtWriter
    {
        public static void Write(Document doc, Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    Entry(zip, "mimetype", "application/vnd.oasis.opendocument.text", CompressionLevel.NoCompression);
                    Entry(zip, "META-INF/manifest.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\" manifest:version=\"1.2\"><manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"application/vnd.oasis.opendocument.text\"/><manifest:file-entry manifest:full-path=\"content.xml\" manifest:media-type=\"text/xml\"/></manifest:manifest>", CompressionLevel.Optimal);
                    // Only paragraph and cell text goes into content.xml, with no styles.xml and
                    // no formatting, so fonts, images and cell widths are dropped in this stub,
                    // unlike Aspose.Words, whose ODT output keeps them.
                    var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" office:version=\"1.2\"><office:body><office:text>");
                    bool inTable = false;
                    foreach (var block in PlainText.Blocks(doc))
                    {
                        bool isRow = block.Count > 1;
                        if (isRow && !inTable) sb.Append("<table:table>");
                        if (!isRow && inTable) sb.Append("</table:table>");
                        inTable = isRow;
                        if (isRow)
                            sb.Append("<table:table-row>").Append(string.Concat(block.Select(c => "<table:table-cell><text:p>" + SecurityElement.Escape(c) + "</text:p></table:table-cell>"))).Append("</table:table-row>");
                        else
                            sb.Append("<text:p>").Append(SecurityElement.Escape(block[0])).Append("</text:p>");
                    }
                    if (inTable) sb.Append("</table:table>");
                    sb.Append("</office:text></office:body></office:document-content>");
                    Entry(zip, "content.xml", sb.ToString(), CompressionLevel.Optimal);
                }
                ms.Position = 0;
                ms.CopyTo(stream);
            }
        }

        private static void Entry(ZipArchive zip, string name, string content, CompressionLevel level)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name, level).Open(), new UTF8Encoding(false)))
                writer.Write(content);
        }
    }
}
