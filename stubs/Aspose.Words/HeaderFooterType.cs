// Stand-in for Aspose.Words (not to be had): the kinds of headers and footers.
namespace Aspose.Words
{
    public enum HeaderFooterType
    {
        HeaderEven,
        HeaderPrimary,
        FooterEven,
        FooterPrimary,
        HeaderFirst,
        FooterFirst
    }
}
