namespace Jalbeno.Framework.Tools
{
    public static partial class ts_FileTools
    {
        /// <summary>The text with the characters a file name may not hold replaced.</summary>
        public static string GetSafeFileName(string text)
        {
            return Jalbeno.Framework.Extensions.StringExtensions.GetSafeFileName(text);
        }
    }
}
