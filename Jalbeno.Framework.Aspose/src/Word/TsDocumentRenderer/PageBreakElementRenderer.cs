/*
 * Appends a break at the end of an Aspose.Words document for a PageBreakElement. OnlySectionBreak
 * gives a column break. A given SectionHeader gives a new-page section break followed by that
 * header. Anything else gives a plain page break.
 */
using Aspose.Words;
using System;
using System.Collections.Generic;
using Jalbeno.Framework.Document;
namespace Jalbeno.Framework.Aspose.Word.TsDocumentRenderer
{
    using Document = global::Aspose.Words.Document;

    internal class PageBreakElementRenderer : IPageBrakeElementRenderer, IAsposeWordRenderer
    {
        private IList<Node> m_nodes;
        private Document m_doc;
        public PageBreakElementRenderer(Document doc)
        {
            m_nodes = new List<Node>();
            this.m_doc = doc;
        }

        #region IPageBrakeElement Member

        public void Render(IElement element)
        {
            // m_nodes is reset to a fresh empty list on every call, so GetNodes reports nothing
            // left over from an earlier element.
            m_nodes = new List<Node>();
            if (!(element is PageBreakElement))
                throw new ArgumentException("element ist nicht vom Typ TextElement");

            PageBreakElement pageBreakElement = element as PageBreakElement;

            DocumentBuilder db = new DocumentBuilder(m_doc);
            db.MoveToDocumentEnd();

            // The break is written with the builder's current font, so size 1 keeps the break's
            // character as small as possible.
            db.Font.Size = 1;

            if (((PageBreakElement)element).OnlySectionBreak)
                db.InsertBreak(BreakType.ColumnBreak);
            else if(pageBreakElement.SectionHeader != null)
            {
                db.InsertBreak(BreakType.SectionBreakNewPage);
                HeaderElementRenderer headerRenderer = new HeaderElementRenderer(db.Document);
                // The header is rendered only after the section break, so it comes after the break
                // in the document.
                headerRenderer.Render(pageBreakElement.SectionHeader);
            }
            else
                db.InsertBreak(BreakType.PageBreak);
        }

        public IList<Node> GetNodes()
        {
            return m_nodes;
        }

        #endregion IPageBrakeElement Member
    }
}
