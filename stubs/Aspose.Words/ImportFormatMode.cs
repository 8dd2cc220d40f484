// Stand-in for Aspose.Words (not to be had): how styles are taken over when importing nodes.
namespace Aspose.Words
{
    public enum ImportFormatMode
    {
        UseDestinationStyles,
        KeepSourceFormatting,
        KeepDifferentStyles
    }
}
