// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum ParagraphAlignment
    {
        Left,
        Center,
        Right,
        Justify,
        Distributed
    }
}
