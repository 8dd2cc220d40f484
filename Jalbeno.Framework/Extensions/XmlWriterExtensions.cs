using System.Globalization;
using System.Xml;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Writes elements and attributes leaving out what has no value.</summary>
    public static class XmlWriterExtensions
    {
        /// <summary>Writes the element unless the value is null or empty.</summary>
        public static void WriteElementStringIfNotEmpty(this XmlWriter writer, string localName, string value)
        {
            if (!string.IsNullOrEmpty(value))
                writer.WriteElementString(localName, value);
        }

        /// <summary>Writes the number invariantly.</summary>
        public static void WriteIntAttributeString(this XmlWriter writer, string localName, int value)
        {
            writer.WriteAttributeString(localName, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Writes "true" or "false".</summary>
        public static void WriteBooleanAttributeString(this XmlWriter writer, string localName, bool value)
        {
            writer.WriteAttributeString(localName, value ? "true" : "false");
        }

        /// <summary>Writes the number invariantly, nothing when there is none.</summary>
        public static void WriteIntAttributeString(this XmlWriter writer, string localName, int? value)
        {
            if (value.HasValue)
                writer.WriteIntAttributeString(localName, value.Value);
        }
    }
}
