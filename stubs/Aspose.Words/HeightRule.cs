// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum HeightRule
    {
        AtLeast,
        Exactly,
        Auto
    }
}
