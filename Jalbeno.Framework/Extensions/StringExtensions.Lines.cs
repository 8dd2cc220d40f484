namespace Jalbeno.Framework.Extensions
{
    public static partial class StringExtensions
    {
        /// <summary>The line appended on a new line (just the line when the string is empty; an empty line adds nothing).</summary>
        public static string AddLine(this string text, string line)
        {
            return string.IsNullOrEmpty(line) ? text : text.Add(line, System.Environment.NewLine);
        }
    }
}
