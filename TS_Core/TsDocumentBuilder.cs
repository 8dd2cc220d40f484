/*
 * Gives a document its default footer: a separator line, the date placeholder on the left and the
 * page-of-pages placeholder on the right. Any footer the document already had is replaced.
 */
using Jalbeno.Framework.Document;

namespace Jalbeno.Core
{
    /// <summary>The IDocumentBuilder registered by the program start.</summary>
    public class TsDocumentBuilder : IDocumentBuilder
    {
        public void SetFooterDefault(TsDocument document)
        {
            var footer = new FooterElement(document) { Seperator = true };
            footer.Left.Add(new TextElement(document, "[Date]"));
            footer.Right.Add(new TextElement(document, "[Page] / [Pages]"));
            document.Footer = footer;
        }
    }
}
