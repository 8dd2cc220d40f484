// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum SectionStart
    {
        Continuous,
        NewColumn,
        NewPage,
        EvenPage,
        OddPage
    }
}
