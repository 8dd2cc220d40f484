/*
 * Hands out element renderers that are all bound to one Aspose.Words document. It also offers
 * document-wide helpers for page setup, removing empty paragraphs and mapping TsFormat values onto
 * Word fonts. GetRenderer creates each renderer lazily on the first request for its interface type
 * and returns that same instance afterwards. All renderers of one factory therefore write into the
 * same document. The constructor removes an empty first body paragraph before any rendering
 * starts.
 */
using System;
using Jalbeno.Framework.Document;
using Aspose.Words;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentRenderer
{
	using Jalbeno.Framework.Enums;
	using Document = global::Aspose.Words.Document;

    public class RendererFactory : IRendererFactory
    {
        private Document m_doc;
        private TableElementRenderer m_tableRenderer;
        private TextElementRenderer m_textRenderer;
        private HeaderElementRenderer m_headerRenderer;
        private FooterElementRenderer m_footerRenderer;
        private PageBreakElementRenderer m_pageBreakeElementRenderer;

        private IDocumentRenderer m_documentRenderer;

        public RendererFactory(Document doc)
        {
            // A new Document already holds one empty paragraph, and removing it keeps a blank line
            // from preceding the rendered content. A first paragraph with child nodes, such as
            // text from a template, is kept.
            if (doc.FirstSection.Body.FirstParagraph != null && doc.FirstSection.Body.FirstParagraph.HasChildNodes == false)
                doc.FirstSection.Body.FirstParagraph.Remove();
            this.m_doc = doc;
        }

        public RendererFactory() : this(new Document())
        {
        }

        #region IRendererFactory Member

        /// <summary>
        /// Types are matched with Equals, so only the exact interface types listed here are
        /// accepted. A concrete renderer class or any other type ends in NotImplementedException.
        /// </summary>
        public IElementRenderer GetRenderer(Type rendererType)
        {
            if (rendererType.Equals(typeof(ITableElementRenderer)))
            {
                if (this.m_tableRenderer == null)
                    this.m_tableRenderer = new TableElementRenderer(this.m_doc);

                return this.m_tableRenderer;
            }
            else if (rendererType.Equals(typeof(ITextElementRenderer)))
            {
                if (this.m_textRenderer == null)
                    this.m_textRenderer = new TextElementRenderer(this.m_doc);

                return this.m_textRenderer;
            }
            else if (rendererType.Equals(typeof(IFooterElementRenderer)))
            {
                if (this.m_footerRenderer == null)
                    this.m_footerRenderer = new FooterElementRenderer(this.m_doc);

                return this.m_footerRenderer;
            }
            else if (rendererType.Equals(typeof(IPageBrakeElementRenderer)))
            {
                if (this.m_pageBreakeElementRenderer == null)
                    this.m_pageBreakeElementRenderer = new PageBreakElementRenderer(this.m_doc);

                return this.m_pageBreakeElementRenderer;
            }
            else if (rendererType.Equals(typeof(IHeaderElementRenderer)))
            {
                if (this.m_headerRenderer == null)
                    this.m_headerRenderer = new HeaderElementRenderer(this.m_doc);

                return this.m_headerRenderer;
            }
            else if (rendererType.Equals(typeof(IDocumentRenderer)))
            {
                // Document rendering is done by a TemplateDocumentRenderer on the same document.
                if (m_documentRenderer == null)
                    m_documentRenderer = new TemplateDocumentRenderer(m_doc);
                return m_documentRenderer;
            }
            throw new NotImplementedException("Für diesen Typ ist kein Renderer verfügbar.");
        }

        public bool SupportTemplates
        {
            get { return true; }
        }

        public bool IsTemplateExtensionCorrect(string templateFileName)
        {
            return Tools.ts_FileTools.IsFileWordDocument(templateFileName);
        }

        #endregion IRendererFactory Member


        public void RemoveEmptyParagraphs()
        {
            // RemoveEmptyParagraph is passed to Accept, which walks the whole document with it.
            RemoveEmptyParagraph removeEmptyParagraph = new RemoveEmptyParagraph();
            m_doc.Accept(removeEmptyParagraph);
        }

        public bool SupportsRemoveEmptyParagraphs
        {
            get { return true; }
        }


        public void PageSetup(TsDocument doc)
        {
            // When the template's margins are to be kept, null is passed in place of the margins;
            // orientation, paper and columns are always passed on.
            WordTools.PageSetup(m_doc,doc.UseMarginsFromTemplate ? null : doc.PageMargins, doc.Landscape, doc.PaperKind, doc.PrintLayoutColumns);
        }

        /// <summary>
        /// Overload that always includes the back color; with doc left at null the font is always
        /// applied.
        /// </summary>
        public static void FontToAsposeWordFont(Font asposeFont, TsFormat font, Jalbeno.Framework.Document.TsDocument doc = null)
        {
            FontToAsposeWordFont(asposeFont, font, doc, true);
        }
        public static void FontToAsposeWordFont(Font asposeFont, TsFormat font, Jalbeno.Framework.Document.TsDocument doc, bool withBackColor)
        {
            // A document set to use the template font leaves the Aspose font untouched, colors
            // included.
            if (doc != null && doc.UseTemplateFont)
                return;

            WordTools.SetWordFontFont(asposeFont, font.Font, font.Capitalized);
            // With withBackColor false, null is passed as back color; table cells call it this way
            // because they carry the color as shading instead.
            WordTools.SetWordFontColors(asposeFont, withBackColor ? (System.Drawing.Color?)font.BackColor : null, font.ForeColor);
        }
    }
}
