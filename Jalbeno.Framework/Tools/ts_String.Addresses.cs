/*
 * Tests whether a text looks like an e-mail address or a web address; each check works on the
 * trimmed text and the two share no state.
 */
using System;
using System.Text.RegularExpressions;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_String
    {
        private static readonly Regex s_email = new Regex(@"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,]+$");

        /// <summary>Whether the text is an e-mail address (name@domain.tld).</summary>
        public static bool IsEmail(string text)
        {
            return text != null && s_email.IsMatch(text.Trim());
        }

        /// <summary>Whether the text is a web address (with or without http(s)://).</summary>
        public static bool IsUrl(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Trim().Contains(" "))
                return false;
            string url = text.Trim();
            // Without a scheme, a bare "example.org" would not parse as an absolute URI.
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                url = "http://" + url;
            Uri uri;
            // The dot test rejects single-label hosts such as "localhost".
            return Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Host.Contains(".");
        }
    }
}
