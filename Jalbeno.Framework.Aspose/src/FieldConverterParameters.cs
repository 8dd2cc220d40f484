/*
 * Parses a parameter string of the form §key_value§key_value into a dictionary whose keys ignore
 * case. It also copies the keys item, format or data, type and separator or seperator into typed
 * properties. The string constructor does the parsing. ExtractFromFieldName cuts the parameter
 * tail off a field name and hands it to that constructor, while FromDictionary builds the same
 * object from an existing dictionary. The converter-setting members return fixed values, and
 * Pattern is a second view of Format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Aspose
{
    /// <summary>
    /// Translates the list of parameters of a field in a dictionary. The list is comprised of 
    /// multiple key / value pairs delimited by the '§' characters. Each key/value pair must be 
    /// named following this pattern: key_value
    /// Example: §format_MMMM yyyy§data_dd.MM.yyyy
    /// </summary>
    public class FieldConverterParameters : IConverterFieldSetting
    {
        /// <summary>
        /// Named groups are numbered after group 0 in order of appearance, so pair is group 1, key
        /// is group 2 and value is group 3. A key stops at the first underscore, while a value may
        /// hold underscores and runs to the next '§' or the end: §data_dd_MM gives key data and
        /// value dd_MM. A segment without an underscore does not match and is skipped.
        /// </summary>
        private static Regex m_reg = new Regex(@"§(?<pair>(?<key>[^§_]+)_(?<value>[^§]+))", RegexOptions.IgnoreCase);

        /// <summary>
        /// Parses an empty string, so Parameters starts empty and all typed properties stay null.
        /// </summary>
        [UsedImplicitly]
        public FieldConverterParameters()
            :this(string.Empty)        
        {
        }



        public FieldConverterParameters(string parameters)
        {

            // Keys are compared ignoring case, both for lookups and for detecting duplicates.
            Parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in m_reg.Matches(parameters))
            {
                // Add throws on a key already present, so a string that names the same key twice,
                // in any casing, fails here.
                Parameters.Add(m.Groups[2].Value, m.Groups[3].Value);

                switch (m.Groups[2].Value.ToUpperInvariant())
                {
                    case "ITEM":
                        Item = m.Groups[3].Value;
                        break;
                    // Both format and data feed Format, and a later pair overwrites an earlier
                    // one: §format_MMMM yyyy§data_dd.MM.yyyy leaves Format as dd.MM.yyyy.
                    case "FORMAT":
                    case "DATA":
                        Format = m.Groups[3].Value;
                        break;
                    case "TYPE":
                        Variant = m.Groups[3].Value;
                        break;
                    // Both spellings set the same property.
                    case "SEPERATOR":
                    case "SEPARATOR":
                        Seperator = m.Groups[3].Value;
                        break;
                }
            }
        }

        public string Item { get; set; }
        public string Format { get; set; }
        public string Variant { get; set; }


        /// <summary>
        /// A dictionary containing all parameters
        /// </summary>
        [NotNull]
        public IDictionary<string, string> Parameters { get; private set; }

        /// <summary>
        /// Extracts the parameter from the field name. Consecutively cutting the parameter part
        /// from the field name.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static FieldConverterParameters ExtractFromFieldName(ref string fieldName)
        {
            string parameter = string.Empty;
            // Only the first '§' counts, and everything from it onward becomes the parameter
            // string. For Amount§format_0.00 the field name becomes Amount and the parameters
            // become §format_0.00. Without a '§' the position is set to the length, so the name is
            // unchanged and an empty string is parsed.
            int dzPosition = fieldName.IndexOf('§');
            if (dzPosition < 0)
                dzPosition = fieldName.Length;
            if (dzPosition < fieldName.Length)
            {
                parameter = fieldName.Substring(dzPosition);
                fieldName = fieldName.Substring(0, dzPosition);
            }

            var setting = new FieldConverterParameters(parameter);
            return setting;
        }

        /// <summary>
        /// Creates a new instance using a dictionary as souce.
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        public static FieldConverterParameters FromDictionary(IDictionary<string, string> properties)
        {
            // Parameters is replaced by a read-only wrapper over the given dictionary, so lookups
            // use the caller's comparer. The lowercase keys below match other casings only if that
            // dictionary ignores case.
            var fieldsetting = new FieldConverterParameters {Parameters = new ReadOnlyDictionary<string, string>(properties)};
            string temp;
            if (properties.TryGetValue("item", out temp))
                fieldsetting.Item = temp;
            // Unlike the string constructor, format wins over data here, because the OR stops at
            // the first hit.
            if (
                properties.TryGetValue("format", out temp)
                || properties.TryGetValue("data", out temp)
               )
                fieldsetting.Format = temp;
            if (properties.TryGetValue("type", out temp))
                fieldsetting.Variant = temp;
            if (properties.TryGetValue("seperator", out temp))
                fieldsetting.Seperator = temp;
            // Checked after seperator, so separator wins when both keys are present.
            if (properties.TryGetValue("separator", out temp))
                fieldsetting.Seperator = temp;

            return fieldsetting;
        }

        #region IConverterFieldSetting Members


        /// <summary>
        /// Returns the instance itself, and assigned values are ignored.
        /// </summary>
        public object Settings
        {
            get { return this; }
            set {  }
        }

        public string Seperator { get; set; }

        public System.Collections.Generic.List<Converter.ConverterFieldContentSetting> ListSettings { get; set; }

        /// <summary>
        /// A new empty list on every call. GetSettingType returns null and IsListSetting returns
        /// false whatever is asked.
        /// </summary>
        public System.Collections.Generic.IList<string> GetFieldNames()
        {
            return new List<string>();
        }

        public Type GetSettingType(string fieldname)
        {
            return null;
        }

        public bool IsListSetting
        {
            get { return false; }
        }

        #endregion


        #region IFieldConfigurationParameters Members

        /// <summary>
        /// Reads and writes Format, so setting Pattern changes the value filled from format or
        /// data.
        /// </summary>
        public string Pattern { get { return Format; } set { Format = value; } }

        #endregion

        #region IFieldSetting members

        /// <summary>
        /// Always reports inner settings. Configure does nothing unless a subclass overrides it.
        /// </summary>
        public bool HasInnerSettings { get { return true; } }
        public virtual void Configure()
        {
        }

        #endregion
    }
}
