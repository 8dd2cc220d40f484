/*
 * Turns a field code into a Field. The brackets are stripped, the text is split on '§', the first
 * part is passed to Field and each further part is split into key and value. IgnoreBadFormat
 * chooses between a null result (or a skipped parameter) and a FormatException.
 */
using System;

namespace Jalbeno.Framework.FieldConverter
{
    public partial class FieldParser
    {
        /// <summary>A field code that is not well formed gives null instead of an exception.</summary>
        public bool IgnoreBadFormat { get; set; }

        /// <summary>
        /// Reads a field code "[Name§key_value§key_value]" into its name and parameters.
        /// </summary>
        public Field ParseField(string fieldCode)
        {
            string code = fieldCode == null ? null : fieldCode.Trim();
            // "[]" passes both bracket checks and is rejected only by the length test.
            if (string.IsNullOrEmpty(code) || code[0] != '[' || code[code.Length - 1] != ']' || code.Length < 3)
            {
                if (IgnoreBadFormat)
                    return null;
                throw new FormatException("Bad field code: " + fieldCode);
            }
            string[] parts = code.Substring(1, code.Length - 2).Split('§');
            var field = new Field(parts[0]);
            for (int i = 1; i < parts.Length; i++)
            {
                int underscore = parts[i].IndexOf('_');
                // -1 means no underscore and 0 an empty key; both count as bad.
                if (underscore <= 0)
                {
                    if (IgnoreBadFormat)
                        continue;
                    throw new FormatException("Bad field parameter: " + parts[i]);
                }
                // Splits at the first underscore, so "a_b_c" gives key "a" and value "b_c".
                field.Properties[parts[i].Substring(0, underscore)] = parts[i].Substring(underscore + 1);
            }
            return field;
        }
    }
}
