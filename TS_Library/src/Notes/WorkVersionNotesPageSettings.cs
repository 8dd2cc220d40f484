/*
 * Root of the XML-serialized notes page settings. It holds the note categories, each written as a
 * "NoteCategory" element; the constructor starts the list empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalbeno.Library.Notes
{
    [XmlRoot]
    public class WorkVersionNotesPageSettings
    {
        public WorkVersionNotesPageSettings()
        {
            NoteCategories = new List<NoteCategory>();
        }

        [XmlArray]
        [XmlArrayItem("NoteCategory")]
        public List<NoteCategory> NoteCategories { get; set; }
    }
}
