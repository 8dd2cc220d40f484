using Aspose.Words;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentRenderer
{
    /// <summary>
    /// Klasse entfernt leere Paragraphen.
    /// </summary>
    public class RemoveEmptyParagraph : DocumentVisitor
    {
        #region Methods (1)

        /// <summary>
        /// Visits the paragraph end.
        /// </summary>
        /// <param name="paragraph">The paragraph.</param>
        /// <returns>Kontroll aktion</returns>
        public override VisitorAction VisitParagraphEnd(Paragraph paragraph)
        {
            // Paragraphs holding only whitespace are removed too, since Trim drops the trailing
            // paragraph mark before the check.
            if (!paragraph.HasChildNodes || string.IsNullOrEmpty(paragraph.GetText().Trim()))
                paragraph.Remove();

            return VisitorAction.Continue;
        }
        #endregion Methods
    }
}
