using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalbeno.Framework.Language
{
    /// <summary>The languages (neutral cultures) by their names in the current UI culture and their two-letter codes.</summary>
    public static class Languages
    {
        private static IEnumerable<CultureInfo> Cultures
        {
            get { return CultureInfo.GetCultures(CultureTypes.NeutralCultures).Where(c => c.TwoLetterISOLanguageName.Length == 2 && c.Name.Length == 2); }
        }

        /// <summary>The names of all languages, sorted.</summary>
        public static List<string> LanguageNames
        {
            get { return Cultures.Select(c => c.DisplayName).Distinct().OrderBy(n => n, StringComparer.CurrentCulture).ToList(); }
        }

        /// <summary>The name of the language with the two-letter code, null for an unknown code.</summary>
        public static string GetName(string code)
        {
            CultureInfo culture = Cultures.FirstOrDefault(c => string.Equals(c.TwoLetterISOLanguageName, code, StringComparison.OrdinalIgnoreCase));
            return culture == null ? null : culture.DisplayName;
        }

        /// <summary>The two-letter code of the language with the name (in any case), null for an unknown name.</summary>
        public static string GetCode(string name)
        {
            CultureInfo culture = Cultures.FirstOrDefault(c => string.Equals(c.DisplayName, name, StringComparison.CurrentCultureIgnoreCase));
            return culture == null ? null : culture.TwoLetterISOLanguageName;
        }
    }
}
