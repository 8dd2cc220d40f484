namespace Jalbeno.DataClasses.Global
{
    public static partial class ts_evt
    {
        /// <summary>The font family of the reports (that of DefaultFont).</summary>
        public static System.Drawing.FontFamily DefaultFontFamily
        {
            get { return DefaultFont.FontFamily; }
        }
    }
}
