/*
 * Holds an RGB colour and converts it between a nine-digit text form, RTF and HTML colour strings,
 * and System.Drawing.Color. The text form is three zero-padded three-digit groups, written by
 * getColorString and read by the string constructor; isBlack compares against it. The mixColor
 * overloads average each channel with another colour, change this value and return a copy of it.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Jalbeno.Writer
{
    public struct writerColor
    {
        public byte Red;      // 8-Bit RGB-Farbwert
        public byte Green;    // 8-Bit RGB-Farbwert
        public byte Blue;     // 8-Bit RGB-Farbwert

        /// <summary>
        /// Reads three three-digit groups, each taken modulo 256, so "255128000" gives 255, 128, 0
        /// and a group of 300 gives 44; "" and "000000000" leave black.
        /// </summary>
        public writerColor(ref string color) : this()
        {
            if (!(Operators.CompareString(color, "", false) == 0 | Operators.CompareString(color, "000000000", false) == 0))
            {
                Red = (byte)(Conversions.ToInteger(color.Substring(0, 3)) % 256);
                Green = (byte)(Conversions.ToInteger(color.Substring(3, 3)) % 256);
                Blue = (byte)(Conversions.ToInteger(color.Substring(6, 3)) % 256);
            }
        }

        public writerColor(byte Red, byte Green, byte Blue) : this()
        {
            this.Red = Red;
            this.Green = Green;
            this.Blue = Blue;
        }

        public writerColor(System.Drawing.Color WindowsColor)
        {
            Red = WindowsColor.R;
            Green = WindowsColor.G;
            Blue = WindowsColor.B;
        }

        /// <summary>
        /// Writes each channel as hex, adding a leading zero to one-digit values, so 10, 255, 0
        /// gives #0AFF00.
        /// </summary>
        public string getHTMLColorString()
        {
            string Ergebnis = "";
            Ergebnis += "#";
            if (Conversion.Hex(Red).ToCharArray().GetUpperBound(0) < 1)
            {
                Ergebnis = Ergebnis + "0" + Conversion.Hex(Red).ToString();
            }
            else
            {
                Ergebnis += Conversion.Hex(Red).ToString();
            }
            if (Conversion.Hex(Green).ToCharArray().GetUpperBound(0) < 1)
            {
                Ergebnis = Ergebnis + "0" + Conversion.Hex(Green).ToString();
            }
            else
            {
                Ergebnis += Conversion.Hex(Green).ToString();
            }
            if (Conversion.Hex(Blue).ToCharArray().GetUpperBound(0) < 1)
            {
                Ergebnis = Ergebnis + "0" + Conversion.Hex(Blue).ToString();
            }
            else
            {
                Ergebnis += Conversion.Hex(Blue).ToString();
            }
            return Ergebnis;
        }

        /// <summary>
        /// Example: 10, 255, 0 gives \red10\green255\blue0;.
        /// </summary>
        public string getRTFColorString()
        {
            string Ergebnis = "";
            Ergebnis = Ergebnis + @"\red" + Red.ToString();
            Ergebnis = Ergebnis + @"\green" + Green.ToString();
            Ergebnis = Ergebnis + @"\blue" + Blue.ToString();
            Ergebnis += ";";
            return Ergebnis;
        }

        public string getColorString()
        {
            return "" + Strings.Format(Red, "000") + Strings.Format(Green, "000") + Strings.Format(Blue, "000");
        }

        public System.Drawing.Color getColor()
        {
            return System.Drawing.Color.FromArgb(Red, Green, Blue);
        }

        /// <summary>
        /// Averages each channel with the given colour, rounding halves to even, so 255 and 0 give
        /// 128.
        /// </summary>
        public writerColor mixColor(System.Drawing.Color WindowsColor)
        {
            string MFarbwert = WindowsColor.R.ToString("000") + WindowsColor.G.ToString("000") + WindowsColor.B.ToString("000");
            try
            {
                Red = (byte)Math.Round(((Conversions.ToInteger(MFarbwert.Substring(0, 3)) % 256) + Red) / 2d);
                Green = (byte)Math.Round(((Conversions.ToInteger(MFarbwert.Substring(3, 3)) % 256) + Green) / 2d);
                Blue = (byte)Math.Round(((Conversions.ToInteger(MFarbwert.Substring(6, 3)) % 256) + Blue) / 2d);
            }
            catch (Exception ex)
            {
            }
            return this;
        }

        public writerColor mixColor(writerColor color)
        {
            try
            {
                Red = (byte)Math.Round(((color.Red % 256.0) + Red) / 2d);
                Green = (byte)Math.Round(((color.Green % 256.0) + Green) / 2d);
                Blue = (byte)Math.Round(((color.Blue % 256.0) + Blue) / 2d);
            }
            catch (Exception ex)
            {
            }
            return this;
        }

        /// <summary>
        /// If color is too short or not numeric, the exception is discarded and channels already
        /// averaged keep their new values.
        /// </summary>
        public writerColor mixColor(string color)
        {
            try
            {
                Red = (byte)Math.Round(((Conversions.ToInteger(color.Substring(0, 3)) % 256) + Red) / 2.0);
                Green = (byte)Math.Round(((Conversions.ToInteger(color.Substring(3, 3)) % 256) + Green) / 2.0);
                Blue = (byte)Math.Round(((Conversions.ToInteger(color.Substring(6, 3)) % 256) + Blue) / 2.0);
            }
            catch (Exception ex)
            {
            }
            return this;
        }

        /// <summary>
        /// True only for 0, 0, 0.
        /// </summary>
        public bool isBlack()
        {
            return Operators.CompareString(this.getColorString(), "000000000", false) == 0;
        }
    }
}
