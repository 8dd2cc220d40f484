using System.Text;

namespace Jalbeno.Framework.Extensions
{
    public static class StringBuilderExtensions
    {
        /// <summary>Appends the text as a line unless it is null or empty; returns the builder.</summary>
        public static StringBuilder AppendLineIfNotEmpty(this StringBuilder builder, string text)
        {
            if (!string.IsNullOrEmpty(text))
                builder.AppendLine(text);
            return builder;
        }
    }
}
