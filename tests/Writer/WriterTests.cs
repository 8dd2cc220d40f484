/*
 * Builds the same caption-and-table page for HTML, RTF and the print preview and checks that each
 * output holds the texts in reading order. Other tests check single writer elements: an HTML text
 * with a child, a style named by font alone, and the default font colour. BuildReport is the
 * shared builder, and each test makes its own report from it. One test adds a style through a lone
 * element and then expects a page built afterwards to write that style.
 */
using System.Linq;
using Jalbeno.Writer;
using Xunit;

namespace Jalbeno.Tests.Writer
{
    public class WriterTests
    {
        // A page with a caption and a 2x2 table, built the way the flex export builds it.
        private static Reportelement BuildReport(OutputType type)
        {
            var rep = new Reportelement(type, PaperSize.A4);
            rep.Add(new Textelement(type, "Spielplan", new TextStyleElement { FONTSIZE = 12, BOLD = true }, string.Empty, 1));
            var table = new Tableelement(type, 2, 2);
            table.Rowline = 2;
            table.Columnline = 2;
            // Add takes the column first, then the row, so (1,0) is the second header cell; the
            // preview test relies on this order to get "Titel\tDatum" as the first line.
            table.Add(0, 0, new Textelement(type, "Titel", new TextStyleElement { FONTSIZE = 8, BOLD = true }, string.Empty, 0) { Alignment = ALIGN.Center });
            table.Add(1, 0, new Textelement(type, "Datum", new TextStyleElement { FONTSIZE = 8, BOLD = true }, string.Empty, 0));
            table.Add(0, 1, new Textelement(type, "Carmen", new TextStyleElement { FONTSIZE = 8 }, string.Empty, 0));
            table.Add(1, 1, new Textelement(type, "12.03.2027", new TextStyleElement { FONTSIZE = 8 }, string.Empty, 0));
            table.set_ColumnWidth(0, 3);
            table.set_ColumnWidth(1, 3);
            rep.Add(table);
            return rep;
        }

        [Fact]
        public void HtmlPageHoldsTextAndTable()
        {
            string html = BuildReport(OutputType.HTML).getPage();

            Assert.StartsWith("<HTML>", html);
            Assert.Contains("<b>Spielplan</b>", html);
            Assert.Contains("<table", html.ToLowerInvariant());
            // Header cells must come before body cells, row by row; title > 0 also holds because
            // the page starts with "<HTML>".
            int title = html.IndexOf("Titel"), date = html.IndexOf("Datum"), carmen = html.IndexOf("Carmen");
            Assert.True(title > 0 && title < date && date < carmen && carmen < html.IndexOf("12.03.2027"));
        }

        [Fact]
        public void HtmlTextRendersItsChildrenOnceOnEveryCall()
        {
            var text = new Textelement(OutputType.HTML, "Spielplan");
            object child = new Textelement(OutputType.HTML, "Carmen");
            text.Add(ref child);

            // The first result is thrown away: if rendering kept the child from the first call,
            // the second result would hold "Carmen" twice.
            text.getCode();
            string code = text.getCode();

            Assert.Equal(code.IndexOf("Carmen"), code.LastIndexOf("Carmen"));
        }

        [Fact]
        public void HtmlElementAddsAStyleByFontNameAloneThatPagesWrite()
        {
            // The returned id names the style, which pages write as the selector "#T" followed by
            // the id.
            int id = new Jalbeno.Writer.HTML_Writer.htmlText("Spielplan").addCSS("Arial");

            // A new, empty report is enough, because the style added above is expected in any page
            // built afterwards.
            string html = new Reportelement(OutputType.HTML, PaperSize.A4).getPage();
            Assert.Contains("#T" + id + "\r\n{\r\nfont-family:Arial;", html);
        }

        [Fact]
        public void StyleByFontNameAloneWritesNoTextDecoration()
        {
            string css = new cssClass("Arial").getCssString();

            Assert.Contains("font-family:Arial;", css);
            Assert.DoesNotContain("text-decoration", css);
        }

        [Fact]
        public void RtfTextGivesItsDefaultFontColourAsHtmlTextDoes()
        {
            Assert.Equal(new Textelement(OutputType.HTML, "Spielplan").BaseFontColor, new Textelement(OutputType.RTF, "Spielplan").BaseFontColor);
        }

        [Fact]
        public void RtfPageHoldsTextAndTableWithLines()
        {
            string rtf = BuildReport(OutputType.RTF).getPage();

            Assert.StartsWith(@"{\rtf1", rtf);
            // A4 in twips (210 by 297 mm), the unit RTF uses for sizes.
            Assert.Contains(@"\paperw11906\paperh16838", rtf);
            Assert.Contains("Spielplan", rtf);
            Assert.Contains(@"\trowd", rtf);
            Assert.Contains(@"\cell", rtf);
            Assert.Contains(@"\brdrw20", rtf);
            Assert.True(rtf.IndexOf("Spielplan") < rtf.IndexOf("Carmen") && rtf.IndexOf("Carmen") < rtf.IndexOf("12.03.2027"));
        }

        [Fact]
        public void PreviewDocumentHoldsTextAndTableAndBreaksPages()
        {
            var rep = BuildReport(OutputType.PView);
            // The break starts page two, so the preview has exactly two pages.
            rep.PageBreak();
            rep.Add(new Textelement(OutputType.PView, "Seite zwei"));
            rep.AddFooterPageCount("Seite ", " von ", 8, 0, ALIGN.Right);

            var doc = rep.getPreViewObject();

            Assert.Equal(2, doc.Pages.Count);
            // Newlines are turned into CRLF so the check also holds where Environment.NewLine is
            // "\n"; table cells are split by tabs and each row ends with a newline.
            Assert.Equal(new[] { "Spielplan\r\n", "Titel\tDatum\r\nCarmen\t12.03.2027\r\n" },
                doc.Pages[0].Objects.Select(o => o.Text.Replace(System.Environment.NewLine, "\r\n")));
            Assert.Equal("Seite zwei", doc.Pages[1].Objects.Single().Text);
            // The page number and page count stay as placeholders in the footer text.
            Assert.Equal("Seite [PageNo] von [PageCount]", doc.Pages[1].Footer.Text);
        }
    }
}
