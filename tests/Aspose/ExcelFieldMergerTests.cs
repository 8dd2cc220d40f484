/*
 * Creates an xlsx template with ClosedXML that has a defined name over B1 and a smart marker in
 * A2. It merges the template with one TestConverter record and reads the saved output back to
 * check that both cells got the record's values.
 */
using System.Collections.Generic;
using System.IO;
using ClosedXML.Excel;
using Jalbeno.Framework.Aspose.Excel;
using Xunit;

namespace Jalbeno.Tests.Aspose
{
    public class ExcelFieldMergerTests
    {
        [Fact]
        public void TemplateNamesAndSmartMarkers_AreFilledFromConverter()
        {
            string template = TestFiles.TempFile("xlsx"), output = TestFiles.TempFile("xlsx");
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.AddWorksheet("Vertrag");
                sheet.Cell("A1").Value = "Name:";
                workbook.DefinedNames.Add("Name", sheet.Range("B1"));
                sheet.Cell("A2").Value = "&=$Ort";
                workbook.SaveAs(template);
            }
            var converter = new TestConverter(new Dictionary<string, string> { { "Name", "Anna" }, { "Ort", "Berlin" } });

            // With MailMergeInSource set, the test expects the defined name Name to fill B1 with
            // Anna and the marker &=$Ort in A2 to become Berlin.
            var merged = new ExcelFieldMerger(converter, template) { MailMergeInSource = true }.MergeFile();
            merged.Save(output);

            using (var workbook = new XLWorkbook(output))
            {
                var sheet = workbook.Worksheet("Vertrag");
                Assert.Equal("Anna", sheet.Cell("B1").GetString());
                Assert.Equal("Berlin", sheet.Cell("A2").GetString());
            }
            File.Delete(template);
            File.Delete(output);
        }
    }
}
