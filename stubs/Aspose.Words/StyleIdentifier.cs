// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum StyleIdentifier
    {
        Normal,
        Heading1,
        Heading2,
        Heading3,
        DefaultParagraphFont,
        User,
        Nil
    }
}
