/*
 * XML-serialized category of note resource types with its own sort index. Name and OrderIndex are
 * written as attributes, and each entry as a "ResourceType" element. The constructor starts the
 * list empty, so a new category has no types. ToString shows the Name, which may be null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalbeno.Library.Notes
{
    [XmlRoot]
    public class NoteCategory
    {
        public NoteCategory()
        {
            AvailableResourceTypes = new List<OrderableResourceType>();
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public int OrderIndex { get; set; }

        [XmlArray]
        [XmlArrayItem(ElementName = "ResourceType")]
        public List<OrderableResourceType> AvailableResourceTypes { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
    
}
