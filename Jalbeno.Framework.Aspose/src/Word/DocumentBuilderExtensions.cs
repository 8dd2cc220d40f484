using System;
using Aspose.Words;

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// Extension class für DocumentBuilder
    /// </summary>
    public static class DocumentBuilderExtensions
    {
        /// <summary>
        /// Write formatted string.
        /// </summary>
        /// <param name="documentBuilder">The document builder.</param>
        /// <param name="formatString">A String containing format items.</param>
        /// <param name="formatArgs">The parameter values to format..</param>
        public static void WriteFormat(this DocumentBuilder documentBuilder, string formatString, params object[] formatArgs)
        {
            // Uses String.Format with the current culture, so numbers and dates follow the
            // thread's culture.
            documentBuilder.Write(String.Format(formatString, formatArgs));
        }
    }
}
