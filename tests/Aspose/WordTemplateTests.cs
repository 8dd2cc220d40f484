/*
 * Checks how the Word tools fill templates created on the fly with Aspose.Words. One test merges
 * an image field through an image converter, one fills a bookmark once per record in repeated
 * copies, and one puts an exported document into a template's content field. Each test saves a
 * generated template to a temporary file, runs the merge into a second file, and reads the output
 * back with the Open XML SDK or TestFiles.DocxText. Both files are deleted at the end.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Aspose.Words;
using DocumentFormat.OpenXml.Packaging;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Aspose.Word.TsDocumentExporter;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Document;
using Xunit;
using Document = Aspose.Words.Document;

namespace Jalbeno.Tests.Aspose
{
    public class WordTemplateTests
    {
        /// <summary>
        /// Image source for the merge. It answers only the field named Logo and returns null for
        /// every other name.
        /// </summary>
        private class Logo : IImageFieldConverter
        {
            public Stream GetImage(string fieldName)
            {
                if (fieldName != "Logo")
                    return null;
                // A fresh 4×4 PNG per call; the caller receives the stream.
                var stream = new MemoryStream();
                using (var bitmap = new Bitmap(4, 4))
                    bitmap.Save(stream, ImageFormat.Png);
                // Rewound after writing, so whoever reads the stream gets the whole PNG from its
                // start.
                stream.Position = 0;
                return stream;
            }

            public bool MoveNext()
            {
                // MoveNext always returns true.
                return true;
            }
        }

        [Fact]
        public void ImageField_IsMergedAsPicture()
        {
            string template = TestFiles.TempFile("docx"), output = TestFiles.TempFile("docx");
            var doc = new Document();
            // The field code carries the image prefix, the field name and an option after the §
            // sign; the second argument is the text the field shows before the merge.
            new DocumentBuilder(doc).InsertField("MERGEFIELD Image:Logo§width_20", "«Image:Logo»");
            doc.Save(template);

            // The text converter has one empty record, so only the image field has data to merge.
            WordTools.CreateMailMergeWithTablesDocument(output, template, "Brief", new TestConverter(new Dictionary<string, string>()), new TestConverterFactory(), new Logo());

            using (var word = WordprocessingDocument.Open(output, false))
            {
                // Exactly one image part and one drawing, and no field code left in the body text:
                // the field became a picture, not text.
                Assert.Single(word.MainDocumentPart.ImageParts);
                Assert.Single(word.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Drawing>());
                Assert.DoesNotContain("MERGEFIELD", word.MainDocumentPart.Document.Body.InnerText);
            }
            File.Delete(template);
            File.Delete(output);
        }

        [Fact]
        public void Bookmarks_AreFilledOncePerRecordInAppendedCopies()
        {
            string template = TestFiles.TempFile("docx"), output = TestFiles.TempFile("docx");
            var doc = new Document();
            Paragraph paragraph = doc.FirstSection.Body.FirstParagraph;
            paragraph.AppendChild(new Run(doc, "Name: "));
            paragraph.AppendChild(new BookmarkStart(doc, "Name"));
            paragraph.AppendChild(new Run(doc, "..."));
            paragraph.AppendChild(new BookmarkEnd(doc, "Name"));
            doc.Save(template);
            // Two records, each giving the bookmark its own value, so the output needs one copy of
            // the template per record.
            var converter = new TestConverter(new Dictionary<string, string> { { "Name", "Anna" } }, new Dictionary<string, string> { { "Name", "Bert" } });

            // Null is passed as the last argument.
            WordTools.CreateBookmarkMergedDocument(output, template, converter, null);

            // Each record's copy keeps the fixed label and replaces the bookmark's placeholder
            // text with that record's value, in record order.
            Assert.Equal("Name: Anna|Name: Bert", TestFiles.DocxText(output));
            File.Delete(template);
            File.Delete(output);
        }

        [Fact]
        public void TsDocument_IsPutIntoTheTemplateAtItsContentField()
        {
            string template = TestFiles.TempFile("docx"), output = TestFiles.TempFile("docx");
            var word = new Document();
            var builder = new DocumentBuilder(word);
            builder.InsertField("MERGEFIELD Titel", "«Titel»");
            builder.InsertParagraph();
            builder.InsertField("MERGEFIELD Content", "«Content»");
            word.Save(template);
            // The document names its template and a converter whose single record fills the title
            // field. Its own elements go where the content field stands.
            var tsDocument = new TsDocument
            {
                TemplatePath = template,
                FieldConverter = new TestConverter(new Dictionary<string, string> { { "Titel", "Besetzung" } })
            };
            tsDocument.Elements.Add(new TextElement(tsDocument) { Text = "Carmen: Anna" });

            new TsDocumentToDocxExporter().Save(tsDocument, output);

            // The title field is merged from the converter's record, and the text element's text
            // replaces the content field's paragraph.
            Assert.Equal("Besetzung|Carmen: Anna|", TestFiles.DocxText(output));
            File.Delete(template);
            File.Delete(output);
        }
    }
}
