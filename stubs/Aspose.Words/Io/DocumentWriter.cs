// Stand-in for Aspose.Words (not to be had): picks the writer of a save format. .docx and its
// macro/template kinds (and .doc/.dot, written as the same package, which Word and LibreOffice open
// by content) go through DocumentFormat.OpenXml, .pdf through PDFsharp; .rtf, .odt, .png and the
// rest get plain stand-ins (text and tables only).
using System;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;

namespace Aspose.Words.Io
{
    internal static class DocumentWriter
    {
        public static SaveFormat FormatFromExtension(string extension)
        {
            SaveFormat format;
            if (!string.IsNullOrEmpty(extension) && Enum.TryParse(extension.TrimStart('.'), true, out format))
                return format;
            if (string.Equals(extension, ".txt", StringComparison.OrdinalIgnoreCase))
                return SaveFormat.Text;
            if (string.Equals(extension, ".htm", StringComparison.OrdinalIgnoreCase))
                return SaveFormat.Html;
            return SaveFormat.Docx;
        }

        public static void Write(Document doc, Stream stream, SaveFormat format)
        {
            // Date fields without a result get it now (CREATEDATE reads the document's CreatedTime).
            foreach (Fields.FieldStart start in doc.Descendants().OfType<Fields.FieldStart>().ToList())
                if ((start.FieldType == Fields.FieldType.FieldCreateDate || start.FieldType == Fields.FieldType.FieldDate || start.FieldType == Fields.FieldType.FieldTime)
                    && start.ParentNode != null && start.GetField().Result.Length == 0)
                    start.GetField().Update();
            switch (format)
            {
                case SaveFormat.Docm:
                    DocxWriter.Write(doc, stream, WordprocessingDocumentType.MacroEnabledDocument);
                    break;
                case SaveFormat.Dotx:
                case SaveFormat.Dot:
                    DocxWriter.Write(doc, stream, WordprocessingDocumentType.Template);
                    break;
                case SaveFormat.Dotm:
                    DocxWriter.Write(doc, stream, WordprocessingDocumentType.MacroEnabledTemplate);
                    break;
                case SaveFormat.Pdf:
                    PdfWriter.Write(doc, stream);
                    break;
                case SaveFormat.Rtf:
                    RtfWriter.Write(doc, stream);
                    break;
                case SaveFormat.Odt:
                case SaveFormat.Ott:
                    OdtWriter.Write(doc, stream);
                    break;
                case SaveFormat.Png:
                case SaveFormat.Bmp:
                case SaveFormat.Jpeg:
                case SaveFormat.Gif:
                case SaveFormat.Tiff:
                    ImageWriter.Write(doc, stream, format);
                    break;
                case SaveFormat.Text:
                case SaveFormat.Xps:
                case SaveFormat.Html:
                case SaveFormat.Mhtml:
                case SaveFormat.Epub:
                case SaveFormat.Svg:
                case SaveFormat.Swf:
                case SaveFormat.XamlFixed:
                case SaveFormat.Emf:
                    var bytes = Encoding.UTF8.GetBytes(doc.ToString(SaveFormat.Text));
                    stream.Write(bytes, 0, bytes.Length);
                    break;
                default:
                    DocxWriter.Write(doc, stream, WordprocessingDocumentType.Document);
                    break;
            }
        }
    }
}
