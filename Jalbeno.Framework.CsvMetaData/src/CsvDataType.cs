/*
 * Describes a CSV column's data type in a form that XmlSerializer can read and write, and builds
 * enum types whose allowed values carry localized names. A type is identified only by its Name
 * string, which GetDotNetDataType maps to a .NET type. CreateEnumDataType gathers each enum
 * member's localized text across the given cultures and turns every member into a NamedValue whose
 * Value is the member's number as a string. HasLimitedValues reports whether such a list of values
 * is present.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Framework.Csv.MetaData
{
    [XmlRoot("DataType")]
    public class CsvDataType
    {
        /// <summary>
        /// These strings are the recognised Name values, and GetDotNetDataType compares them
        /// case-sensitively, so "int" is not matched.
        /// </summary>
        public const string IntTypeName = "INT";
        public const string StringTypeName = "STRING";
        public const string EnumTypeName = "ENUM";
        public const string BooleanTypeName = "BOOLEAN";
        public const string DateTimeTypeName = "DATETIME";
        public const string TimeSpanTypeName = "TIMESPAN";
        public const string DoubleTypeName = "DOUBLE";

        /// <summary>
        /// Ready-made instances that set only Name, so their HasLimitedValues is false; an enum
        /// type needs CreateEnumDataType to fill its values.
        /// </summary>
        public static CsvDataType Int = new CsvDataType {Name = IntTypeName};
        public static CsvDataType Boolean = new CsvDataType {Name = BooleanTypeName};
        public static CsvDataType String = new CsvDataType {Name = StringTypeName};
        public static CsvDataType DateTime = new CsvDataType {Name = DateTimeTypeName};
        public static CsvDataType TimeSpan = new CsvDataType {Name = TimeSpanTypeName};
        public static CsvDataType Double = new CsvDataType {Name = DoubleTypeName};

        [XmlAttribute]
        public string Name
        { set; get; }

        [XmlArray]
        public NamedValue[] AvailableValues
        { set; get; }

        /// <summary>
        /// A null or unknown Name falls through to string, so this never returns null.
        /// </summary>
        public Type GetDotNetDataType()
        {
            switch (Name)
            {
                case BooleanTypeName:
                    return typeof(bool);
                case DateTimeTypeName:
                    return typeof(System.DateTime);
                // Enum values are stored as numbers by CreateNamedValue, so they map to int.
                case EnumTypeName:
                    return typeof(int);
                case StringTypeName:
                    return typeof(string);
                case IntTypeName:
                    return typeof(int);
                case TimeSpanTypeName:
                    return typeof(System.TimeSpan);
                case DoubleTypeName:
                    return typeof(double);
                default:
                    return typeof(string);
            }
        }

        public bool HasLimitedValues
        {
            get
            {
                // A null array and an empty array both count as no limit.
                return AvailableValues != null && AvailableValues.Length > 0;
            }
        }

        public static CsvDataType CreateEnumDataType<T>(params System.Globalization.CultureInfo[] cultures)
            where T : struct
        {
            // The struct constraint still admits non-enum structs, so this is checked at run time.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("Type " + typeof(T).Name + " is not an Enum Type");
            }

            // Keyed by enum member, each list holds one (culture, text) pair per culture in the
            // order the cultures were passed, e.g. cultures [en, fr] give each member [(en, …),
            // (fr, …)].
            var aggregatedEnumLocalizedValues = new System.Collections.Generic.Dictionary<T, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Globalization.CultureInfo, string>>>();

            for (int i = 0; i < cultures.Length; i++)
            {
                var localizedValues =
                    Tools.ts_Tools.GetLocalizedEnumValues<T>(cultures[i]).ToList();

                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Globalization.CultureInfo, string>> cultureSpecificValues;

                foreach (var localizedValue in localizedValues)
                {
                    cultureSpecificValues = aggregatedEnumLocalizedValues.GetOrDefault(localizedValue.Key);

                    // A null lookup means this member has no list yet, so one is created and
                    // stored before the pair is added.
                    if (cultureSpecificValues == null)
                    {
                        cultureSpecificValues = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Globalization.CultureInfo, string>>(localizedValues.Count);
                        aggregatedEnumLocalizedValues.Add(localizedValue.Key, cultureSpecificValues);
                    }

                    cultureSpecificValues.Add(new System.Collections.Generic.KeyValuePair<System.Globalization.CultureInfo, string>(cultures[i], localizedValue.Value));
                }
            }

            // With no cultures passed the loop never runs, so AvailableValues is an empty array
            // and HasLimitedValues is false.
            return new CsvDataType
            {
                Name = EnumTypeName,
                AvailableValues = aggregatedEnumLocalizedValues.Select(CreateNamedValue<T>).ToArray()
            };
        }

        private static NamedValue CreateNamedValue<T>(System.Collections.Generic.KeyValuePair<T, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Globalization.CultureInfo, string>>> keyValuePair)
        {
            // The member is parsed back from its name so it can be formatted as an Enum; format
            // "d" gives its underlying number, e.g. a member with value 2 yields "2".
            var value = (Enum) Enum.Parse(typeof(T), keyValuePair.Key.ToString());

            return new NamedValue
            {
                Value = value.ToString("d"),
                LocalizedNames = keyValuePair.Value.Select(CreateLocalizedValue).ToArray()
            };
        }

        private static LocalizedValue CreateLocalizedValue(System.Collections.Generic.KeyValuePair<System.Globalization.CultureInfo, string> keyValuePair)
        {
            // Only the language part of the culture is kept, so fr-FR and fr-CA both give "fr".
            return new LocalizedValue
            {
                Culture = keyValuePair.Key.TwoLetterISOLanguageName,
                Value = keyValuePair.Value
            };
        }
    }

    [XmlRoot("NamedValue")]
    public class NamedValue
    {
        [XmlAttribute("Value")]
        public string Value
        { set; get; }

        [XmlArray("LocalizedNames"), XmlArrayItem("LocalizedName")]
        public LocalizedValue[] LocalizedNames
        { set; get; }
    }
}
