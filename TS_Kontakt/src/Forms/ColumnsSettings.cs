/*
 * Holds one column's name, visibility, width and display position as an XML-serializable item;
 * ToString returns the name.
 */
#region

using System.Xml.Serialization;

#endregion

namespace Jalbeno.Kontakt.Forms
{
    /// <summary>
    /// Item of <see cref="AnrufListeColumnSettings"/>
    /// </summary>
    public class ColumnsSettings
    {
        public string Name { get; set; }

        public bool IsVisible { get; set; }

        public int Width { get; set; }

        /// <summary>
        /// DisplayIndex is written and read under the XML element name DI, not its property name.
        /// </summary>
        [XmlElement("DI")]
        public int DisplayIndex { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
