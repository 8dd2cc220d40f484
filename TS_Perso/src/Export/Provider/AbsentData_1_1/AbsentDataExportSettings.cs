/*
 * Holds the absence export settings, serialized as XML. AccountIds are written as AccountId items,
 * and UseBrokenCountAlgorithm starts true unless the stored XML sets it otherwise.
 */
using System.Xml.Serialization;

namespace Jalbeno.Perso.Export.Provider.AbsentData_1_1 {
    [XmlRoot( "AbsentDataExportSettings" )]
    public class AbsentDataExportSettings {
        public AbsentDataExportSettings() {
            UseBrokenCountAlgorithm = true;
        }

        [XmlArray( "AccountIds" )]
        [XmlArrayItem( "AccountId" )]
        public int[] AccountIds { get; set; }

        public bool UseBrokenCountAlgorithm { get; set; }
    }
}
