/*
 * Serializable record of one grid column's name, width, visibility and position, under an XML root
 * element.
 */
using System.Xml.Serialization;

namespace Jalbeno.Framework.Forms
{
    [XmlRoot("FlexGridColumnSettings")]
    public class FlexGridColumnSettings
    {
        public string Name { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public int Index { get; set; }
    }
}
