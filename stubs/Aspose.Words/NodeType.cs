// Stand-in for Aspose.Words (not to be had): the kinds of nodes of the document tree.
namespace Aspose.Words
{
    public enum NodeType
    {
        Any,
        Document,
        Section,
        Body,
        HeaderFooter,
        Table,
        Row,
        Cell,
        Paragraph,
        BookmarkStart,
        BookmarkEnd,
        FieldStart,
        FieldSeparator,
        FieldEnd,
        FormField,
        Run,
        Shape,
        DrawingML
    }
}
