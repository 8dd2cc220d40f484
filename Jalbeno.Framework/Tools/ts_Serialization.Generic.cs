namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Serialization
    {
        /// <summary>The object of type T written in the XML; the default of T when the XML is empty.</summary>
        public static T DeserializeFromXmlString<T>(this string xml)
        {
            return string.IsNullOrEmpty(xml) ? default(T) : (T)DeserializeFromXmlString(typeof(T), xml);
        }
    }
}
