// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum TextEffect
    {
        None,
        LasVegasLights,
        BlinkingBackground,
        SparkleText,
        MarchingBlackAnts,
        MarchingRedAnts,
        Shimmer
    }
}
