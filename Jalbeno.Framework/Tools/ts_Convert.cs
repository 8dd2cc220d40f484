using System.Drawing.Printing;

namespace Jalbeno.Framework.Tools
{
    /// <summary>Unit conversions (millimeters, inches, points) and paper sizes.</summary>
    public static partial class ts_Convert
    {
        public static double MillimetersToPoint(this double millimeters)
        {
            return millimeters * 72.0 / 25.4;
        }

        public static double MillimetersToInch(double millimeters)
        {
            return millimeters / 25.4;
        }

        public static double InchToMillimeters(double inch)
        {
            return inch * 25.4;
        }

        public static double HundredthsOfInchToMillimeters(double hundredths)
        {
            return hundredths * 25.4 / 100.0;
        }

        public static double HundredthsOfInchToPoint(double hundredths)
        {
            return hundredths * 72.0 / 100.0;
        }

        /// <summary>
        /// Size of a paper kind in hundredths of an inch (A4 when the kind has no known size);
        /// in landscape width and height are swapped.
        /// </summary>
        public static PaperSize GetPaperSizeByPaperKind(this PaperKind paperKind, bool landscape = false)
        {
            int width, height;
            switch (paperKind)
            {
                case PaperKind.A3: width = 1169; height = 1654; break;
                case PaperKind.A5: width = 583; height = 827; break;
                case PaperKind.Letter: width = 850; height = 1100; break;
                case PaperKind.Legal: width = 850; height = 1400; break;
                default: width = 827; height = 1169; break;
            }
            var size = new PaperSize(paperKind.ToString(), landscape ? height : width, landscape ? width : height);
            if (paperKind != PaperKind.Custom)
                size.RawKind = (int)paperKind;
            return size;
        }
    }
}
