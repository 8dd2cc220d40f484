namespace Jalbeno.Framework.Extensions
{
    public static partial class StringExtensions
    {
        /// <summary>The first length characters (the whole string if shorter).</summary>
        public static string Left(this string value, int length)
        {
            return value.Length <= length ? value : value.Substring(0, length);
        }

        /// <summary>The last length characters (the whole string if shorter).</summary>
        public static string Right(this string value, int length)
        {
            return value.Length <= length ? value : value.Substring(value.Length - length);
        }

        /// <summary>The value appended with the separator (just the value when the string is empty).</summary>
        public static string Add(this string text, string value, string separator)
        {
            return string.IsNullOrEmpty(text) ? value : text + separator + value;
        }

        /// <summary>The value with the suffix appended with the separator, e.g. "Rossi" and "F" give "Rossi F."; an empty value adds nothing.</summary>
        public static string Add(this string text, string value, string separator, string suffix)
        {
            return string.IsNullOrEmpty(value) ? text : text.Add(value + suffix, separator);
        }
    }
}
