using System;

namespace Jalbeno
{
    /// <summary>The text of enum values, for every namespace of the program.</summary>
    public static class EnumTextExtensions
    {
        /// <summary>The name of the value.</summary>
        public static string ConvertToString(this Enum value)
        {
            return value.ToString();
        }

        /// <summary>The number of the value (e.g. to keep it in the settings).</summary>
        public static int GetVal(this Enum value)
        {
            return Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The name of the value as XML writes it (its XmlEnum name, else its name).</summary>
        public static string GetXmlEnum(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (System.Xml.Serialization.XmlEnumAttribute)Attribute.GetCustomAttribute(field, typeof(System.Xml.Serialization.XmlEnumAttribute));
            return attribute != null && attribute.Name != null ? attribute.Name : value.ToString();
        }
    }
}
