// Stand-in for Aspose.Words (not to be had): visits the nodes of a document in order.
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>
    /// Every method returns Continue, so a subclass overrides only the nodes it handles. Each
    /// node's Accept decides the order of calls; containers call Start, then their children, then
    /// End. It has fewer visit methods than Aspose.Words, which also has methods for comments,
    /// footnotes and special characters.
    /// </summary>
    public abstract class DocumentVisitor
    {
        public virtual VisitorAction VisitDocumentStart(Document doc) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitDocumentEnd(Document doc) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitSectionStart(Section section) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitSectionEnd(Section section) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitBodyStart(Body body) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitBodyEnd(Body body) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitHeaderFooterStart(HeaderFooter headerFooter) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitHeaderFooterEnd(HeaderFooter headerFooter) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitParagraphStart(Paragraph paragraph) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitParagraphEnd(Paragraph paragraph) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitTableStart(Table table) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitTableEnd(Table table) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitRowStart(Row row) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitRowEnd(Row row) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitCellStart(Cell cell) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitCellEnd(Cell cell) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitRun(Run run) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitFieldStart(FieldStart fieldStart) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitFieldSeparator(FieldSeparator fieldSeparator) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitFieldEnd(FieldEnd fieldEnd) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitFormField(FormField formField) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitBookmarkStart(BookmarkStart bookmarkStart) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitBookmarkEnd(BookmarkEnd bookmarkEnd) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitShapeStart(Shape shape) { return VisitorAction.Continue; }
        public virtual VisitorAction VisitShapeEnd(Shape shape) { return VisitorAction.Continue; }
    }
}
