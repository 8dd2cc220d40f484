using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Jalbeno.Framework.Tools
{
    /// <summary>Saves objects to and loads them from XML files.</summary>
    public static partial class ts_Serialization
    {
        public static T LoadObjectFromFile<T>(this string fileName, Encoding encoding)
        {
            using (var reader = new StreamReader(fileName, encoding))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static void SaveObjectToFile(object value, string fileName, Encoding encoding)
        {
            using (var writer = new StreamWriter(fileName, false, encoding))
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
            }
        }
    }
}
