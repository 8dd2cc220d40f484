using System;
using System.Text;

namespace Jalbeno.Framework.FieldConverter
{
    /// <summary>Finds the fields ([Name]) of a format text.</summary>
    public partial class FieldParser
    {
        /// <summary>
        /// Replaces every [Name] of the text by the Replacement the callback gives for it. An
        /// unclosed '[' stays as text when ignoreBadFormat is set, else it throws.
        /// </summary>
        public static string EvaluateString(string text, Action<FieldParserEventArgs> evaluateField, bool ignoreBadFormat)
        {
            var result = new StringBuilder();
            int pos = 0;

            while (pos < text.Length)
            {
                int start = text.IndexOf('[', pos);
                int end = start < 0 ? -1 : text.IndexOf(']', start + 1);
                if (end < 0)
                {
                    if (start >= 0 && !ignoreBadFormat)
                        throw new FormatException("Missing ']' in \"" + text + "\"");

                    result.Append(text, pos, text.Length - pos);
                    break;
                }

                result.Append(text, pos, start - pos);
                var args = new FieldParserEventArgs(new Field(text.Substring(start + 1, end - start - 1)));
                evaluateField(args);
                result.Append(args.Replacement);
                pos = end + 1;
            }

            return result.ToString();
        }
    }
}
