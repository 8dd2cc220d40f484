using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Jalbeno.Framework.Csv.MetaData;

namespace ClassLibrary.Classes.ExtensionMethods {

    /// <summary>
    /// Erweiterungsmethode für IEnumerable(LocalizedValue)
    /// </summary>
    public static class LocalizedValueExtensions {

        /// <summary>
        /// Gibt es für die Culture übersetzte Werte?
        /// </summary>
        /// <param name="localizedValues">Die übersetzten Werte.</param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public static string GetLocalizedValue(this IEnumerable<LocalizedValue> localizedValues,
            CultureInfo culture) {
            // A null list yields null so callers can fall back; matching uses only the two-letter
            // language, so "de-AT" and "de-DE" share a value.
            if(localizedValues == null) { return null; }

            return localizedValues.Where(value => value.Culture == culture.TwoLetterISOLanguageName).Select(v => v.Value).FirstOrDefault();
        }

    }
}
