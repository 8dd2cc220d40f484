// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum PaperSize
    {
        A3,
        A4,
        A5,
        B4,
        B5,
        Executive,
        Folio,
        Legal,
        Letter,
        EnvelopeDL,
        Quarto,
        Statement,
        Tabloid,
        Paper10x14,
        Paper11x17,
        Custom
    }
}
