using System.IO;
using System.Linq;

namespace Jalbeno.Framework.Extensions
{
    public static partial class StringExtensions
    {
        /// <summary>The text followed by the value (an extension, a suffix).</summary>
        public static string Add(this string text, string value)
        {
            return Add(text, value, string.Empty);
        }

        /// <summary>The text with every character a file name may not hold replaced by '_'.</summary>
        public static string GetSafeFileName(this string text)
        {
            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            return new string((text ?? string.Empty).Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
