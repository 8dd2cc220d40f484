using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Jalbeno
{
    /// <summary>The text of enum values, for every namespace of the program.</summary>
    public static class EnumTextExtensions
    {
        /// <summary>The text of the value: the Description of its name (of any of its names), else as the enum's type converter gives it.</summary>
        public static string ConvertToString(this Enum value)
        {
            var description = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => value.Equals(f.GetValue(null)))
                .Select(f => (DescriptionAttribute)Attribute.GetCustomAttribute(f, typeof(DescriptionAttribute))).FirstOrDefault(d => d != null);
            return description == null ? TypeDescriptor.GetConverter(value.GetType()).ConvertToString(value) : description.Description;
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
