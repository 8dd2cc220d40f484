// Stand-in for Aspose.Words (not to be had): unit conversions (96 pixels per inch).
namespace Aspose.Words
{
    public static class ConvertUtil
    {
        public static double MillimeterToPoint(double millimeters)
        {
            return millimeters * 72.0 / 25.4;
        }

        public static double PointToPixel(double points)
        {
            return points * 96.0 / 72.0;
        }

        public static double PixelToPoint(double pixels)
        {
            return pixels * 72.0 / 96.0;
        }
    }
}
