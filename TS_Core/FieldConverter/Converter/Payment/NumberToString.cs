/*
 * Writes an amount as German words. The absolute value is rounded to cents, and ToWords splits the
 * whole part into millions, thousands and a rest below a thousand. Below1000 builds each of those
 * groups. Cents follow as a two-digit fraction over 100, and a negative amount is prefixed with
 * "minus ".
 */
using System;
using System.Globalization;

namespace Jalbeno.Core.FieldConverter.Converter.Payment
{
    /// <summary>Amounts in words, as contracts write them ("in Worten"): the German words of the whole amount and the cents as a fraction.</summary>
    public static class NumberToString
    {
        /// <summary>
        /// Indexed directly by 0 to 19. Index 0 is reached only when the whole amount is zero.
        /// </summary>
        private static readonly string[] s_units =
        {
            "null", "eins", "zwei", "drei", "vier", "fünf", "sechs", "sieben", "acht", "neun", "zehn", "elf", "zwölf", "dreizehn", "vierzehn",
            "fünfzehn", "sechzehn", "siebzehn", "achtzehn", "neunzehn"
        };

        /// <summary>
        /// Indexed by the tens digit. The two empty entries are never reached, because Below1000
        /// uses this table only for 20 and above.
        /// </summary>
        private static readonly string[] s_tens = { "", "", "zwanzig", "dreißig", "vierzig", "fünfzig", "sechzig", "siebzig", "achtzig", "neunzig" };

        /// <summary>The amount in words, e.g. 1234.5 gives "eintausendzweihundertvierunddreißig 50/100".</summary>
        public static string ConvertCurrency(double amount)
        {
            // Rounding first turns 2.999 into 3.00, so the whole part is 3 and "100/100" cannot
            // appear.
            double value = Math.Round(Math.Abs(amount), 2);
            long whole = (long)Math.Floor(value);
            // Rounding again absorbs the binary error of the subtraction, such as 0.29 yielding
            // 28.999… cents.
            int cents = (int)Math.Round((value - whole) * 100);
            string text = (amount < 0 ? "minus " : string.Empty) + ToWords(whole);
            // Zero cents add nothing: 5 gives "fünf", and 5.07 gives "fünf 07/100".
            return cents > 0 ? text + " " + cents.ToString("00", CultureInfo.InvariantCulture) + "/100" : text;
        }

        private static string ToWords(long number)
        {
            if (number == 0)
                return s_units[0];
            string text = string.Empty;
            long millions = number / 1000000;
            int thousands = (int)(number / 1000 % 1000);
            int rest = (int)(number % 1000);
            if (millions > 0)
                text += millions == 1 ? "einemillion" : ToWords(millions) + "millionen";
            if (thousands > 0)
                text += Below1000(thousands, true) + "tausend";
            if (rest > 0)
                text += Below1000(rest, false);
            return text;
        }

        /// <summary>1 to 999; a trailing one is "ein" inside a compound ("eintausend") and "eins" at the end.</summary>
        private static string Below1000(int number, bool inCompound)
        {
            int hundreds = number / 100;
            int rest = number % 100;
            // A single hundred is "ein" as in "einhundert". Other hundreds use the unit table, so
            // 300 gives "dreihundert".
            string text = hundreds > 0 ? (hundreds == 1 ? "ein" : s_units[hundreds]) + "hundert" : string.Empty;
            if (rest == 1)
                return text + (inCompound ? "ein" : "eins");
            if (rest > 0 && rest < 20)
                return text + s_units[rest];
            if (rest >= 20)
                return text + (rest % 10 == 0 ? string.Empty : (rest % 10 == 1 ? "ein" : s_units[rest % 10]) + "und") + s_tens[rest / 10];
            return text;
        }
    }
}
