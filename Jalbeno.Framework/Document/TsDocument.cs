using System.Collections;
using System.Drawing.Printing;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// A document of text, tables and page breaks with a page header and footer, written to an
    /// output (Word, Excel, print preview) by that output's renderer factory.
    /// </summary>
    public class TsDocument
    {
        public TsDocument()
        {
            Elements = new ElementCollection(null);
            Header = new HeaderElement(this);
            Footer = new FooterElement(this);
            PageMargins = new TsPageMargins { Top = 15, Bottom = 15, Left = 15, Right = 15 };
            PaperKind = PaperKind.A4;
            PrintLayoutColumns = 1;
            OneLinePerTextElement = true;
        }

        public ElementCollection Elements { get; private set; }
        public HeaderElement Header { get; set; }
        public FooterElement Footer { get; set; }
        /// <summary>Page margins in millimeters.</summary>
        public TsPageMargins PageMargins { get; set; }
        public bool Landscape { get; set; }

        /// <summary>The printer the document is printed on by default; null for the default printer.</summary>
        public System.Drawing.Printing.PrinterSettings PreferredPrinterSettings { get; set; }
        public PaperKind PaperKind { get; set; }
        /// <summary>Number of text columns on a page.</summary>
        public int PrintLayoutColumns { get; set; }
        /// <summary>Each text element's line gets its own paragraph.</summary>
        public bool OneLinePerTextElement { get; set; }
        /// <summary>Template the output starts from (if the output supports templates).</summary>
        public string TemplatePath { get; set; }
        public bool UseMarginsFromTemplate { get; set; }
        public bool UseTemplateFont { get; set; }
        /// <summary>The document's footer replaces the template's.</summary>
        public bool UseDefaultFooterInTemplate { get; set; }
        /// <summary>Data of the template's merge fields.</summary>
        public IConverter FieldConverter { get; set; }
        /// <summary>Mail merge data sources of the template's regions (of the output's data source type).</summary>
        public IList RegionMailMergeDataSources { get; set; }

        /// <summary>
        /// Writes the document through the factory's renderers: into the template when there is one
        /// the output takes, else page setup, header, footer and the elements in order.
        /// </summary>
        /// <summary>The width of the paper between the left and right margin, in millimeters.</summary>
        /// <summary>The footer of the program's reports: the print date left, "[Page] / [Pages]" right.</summary>
        public void SetDefaultFooter()
        {
            Footer.Left.Clear();
            Footer.Right.Clear();
            Footer.Left.Add(new TextElement(this, "[Date]"));
            Footer.Right.Add(new TextElement(this, "[Page] / [Pages]"));
        }

        public double GetPaperWith()
        {
            var paper = Tools.ts_Convert.GetPaperSizeByPaperKind(PaperKind, Landscape);
            return Tools.ts_Convert.HundredthsOfInchToMillimeters(paper.Width) - PageMargins.Left - PageMargins.Right;
        }

        public void RenderDocument(IRendererFactory factory)
        {
            if (factory.SupportTemplates && !string.IsNullOrEmpty(TemplatePath) && factory.IsTemplateExtensionCorrect(TemplatePath))
            {
                ((IDocumentRenderer)factory.GetRenderer(typeof(IDocumentRenderer))).Render(this, factory);
            }
            else
            {
                factory.PageSetup(this);
                factory.GetRenderer(Header.Renderer).Render(Header);
                factory.GetRenderer(Footer.Renderer).Render(Footer);
                foreach (IElement element in Elements)
                    factory.GetRenderer(element.Renderer).Render(element);
            }
        }
    }
}
