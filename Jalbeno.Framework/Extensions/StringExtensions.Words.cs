using System.Globalization;

namespace Jalbeno.Framework.Extensions
{
    public static partial class StringExtensions
    {
        /// <summary>The text with the first letter of each word (after a space or hyphen) in capitals.</summary>
        public static string CapitalizeWords(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (i == 0 || chars[i - 1] == ' ' || chars[i - 1] == '-')
                    chars[i] = char.ToUpper(chars[i], CultureInfo.CurrentCulture);
            }
            return new string(chars);
        }
    }
}
