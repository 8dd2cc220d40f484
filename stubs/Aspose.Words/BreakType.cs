// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum BreakType
    {
        ParagraphBreak,
        PageBreak,
        ColumnBreak,
        SectionBreakContinuous,
        SectionBreakNewColumn,
        SectionBreakNewPage,
        SectionBreakEvenPage,
        SectionBreakOddPage,
        LineBreak
    }
}
