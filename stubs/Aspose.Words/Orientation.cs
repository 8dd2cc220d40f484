// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum Orientation
    {
        Portrait,
        Landscape
    }
}
