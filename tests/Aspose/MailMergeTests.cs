/*
 * Tests WordTools.CreateMailMergeWithTablesDocument end to end. Each test builds a template with
 * Aspose's DocumentBuilder, saves it to a temp file, merges records served by TestConverter
 * objects, and reads the result back through TestFiles.DocxText. Paragraphs in that text are
 * joined by '|'. The temp files are deleted only after the assertions have passed.
 */
using System.Collections.Generic;
using System.IO;
using Jalbeno.Framework.Aspose.Word;
using Xunit;
using Document = Aspose.Words.Document;
using DocumentBuilder = Aspose.Words.DocumentBuilder;

namespace Jalbeno.Tests.Aspose
{
    public class MailMergeTests
    {
        /// <summary>
        /// Builds one record from alternating name/value arguments, so Record("Item", "Carmen",
        /// "Status", "aktiv") gives {Item: Carmen, Status: aktiv}. A repeated name keeps its last
        /// value, and an odd count throws on pairs[i + 1].
        /// </summary>
        private static Dictionary<string, string> Record(params string[] pairs)
        {
            var record = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                record[pairs[i]] = pairs[i + 1];
            return record;
        }

        private static void Field(DocumentBuilder builder, string name)
        {
            // The field code is "MERGEFIELD Name \* MERGEFORMAT". Until the merge fills it, the
            // field shows the placeholder «Name».
            builder.InsertField("MERGEFIELD " + name + " \\* MERGEFORMAT", "«" + name + "»");
        }

        [Fact]
        public void TemplateWithFieldsAndRegion_IsMergedFromConverter()
        {
            string template = TestFiles.TempFile("docx"), output = TestFiles.TempFile("docx");
            var doc = new Document();
            var builder = new DocumentBuilder(doc);
            builder.Write("Liebe ");
            Field(builder, "Name");
            builder.Writeln(",");
            // The TableStart:Items and TableEnd:Items fields mark a region that the merge repeats
            // once for each record of the "Items" child.
            Field(builder, "TableStart:Items");
            builder.Write("- ");
            Field(builder, "Item");
            Field(builder, "TableEnd:Items");
            doc.Save(template);

            var items = new TestConverter(Record("Item", "Apfel"), Record("Item", "Birne"));
            // The letter's child "Items" is served lazily through the lambda. Its two records
            // produce the two "- " paragraphs in the expected text.
            var letter = new TestConverter(Record("Name", "Anna")).WithChild("Items", () => items);
            WordTools.CreateMailMergeWithTablesDocument(output, template, "Brief", letter, new TestConverterFactory());

            string text = TestFiles.DocxText(output);
            Assert.Equal("Liebe Anna,|- Apfel|- Birne", text);
            File.Delete(template);
            File.Delete(output);
        }

        [Fact]
        public void TableBlockWithoutStopOrTable_FailsTheMerge()
        {
            string template = TestFiles.TempFile("docx"), output = TestFiles.TempFile("docx");
            var doc = new Document();
            var builder = new DocumentBuilder(doc);
            Field(builder, "Name");
            builder.Writeln();
            // A table start field with no matching end or table is expected to throw
            // ApplicationException and leave no output file.
            Field(builder, "Itemstablestart");
            doc.Save(template);

            var letter = new TestConverter(Record("Name", "Anna"));
            Assert.Throws<System.ApplicationException>(() => WordTools.CreateMailMergeWithTablesDocument(output, template, "Brief", letter, new TestConverterFactory()));
            Assert.False(File.Exists(output));
            File.Delete(template);
        }

        [Fact]
        public void FilterField_RemovesRowsWhoseValueDiffers()
        {
            string template = TestFiles.TempFile("docx"), output = TestFiles.TempFile("docx");
            var doc = new Document();
            var builder = new DocumentBuilder(doc);
            builder.InsertCell();
            builder.Write("Stück");
            builder.InsertCell();
            builder.Write("Status");
            builder.EndRow();
            builder.InsertCell();
            Field(builder, "TableStart:Items");
            Field(builder, "Item");
            builder.InsertCell();
            // The filter condition "Status=aktiv" is carried in the field's displayed result, not
            // in its code. Of the two rows, only Carmen's Status is "aktiv", so only Carmen is
            // expected to remain.
            builder.InsertField("MERGEFIELD Status", "«Status=aktiv»");
            Field(builder, "TableEnd:Items");
            builder.EndRow();
            builder.EndTable();
            doc.Save(template);

            var items = new TestConverter(Record("Item", "Carmen", "Status", "aktiv"), Record("Item", "Tosca", "Status", "inaktiv"));
            WordTools.CreateMailMergeWithTablesDocument(output, template, "Items", items, new TestConverterFactory());

            string text = TestFiles.DocxText(output);
            Assert.Contains("Carmen", text);
            Assert.DoesNotContain("Tosca", text);
            Assert.DoesNotContain("MERGEFIELD", text);
            // Each validation error is shown with its XPath, so a failing assertion points at the
            // invalid element.
            using (var word = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(output, false))
                Assert.Empty(System.Linq.Enumerable.Select(new DocumentFormat.OpenXml.Validation.OpenXmlValidator().Validate(word), e => e.Description + " @ " + e.Path.XPath));
            File.Delete(template);
            File.Delete(output);
        }
    }
}
