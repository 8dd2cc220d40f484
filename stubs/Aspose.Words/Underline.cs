// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum Underline
    {
        None,
        Single,
        Words,
        Double,
        Dotted,
        Thick
    }
}
