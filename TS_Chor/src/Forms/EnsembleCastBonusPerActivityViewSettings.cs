/*
 * XML-persisted view option, written as a ShowAllBonuses attribute on the root element.
 */
using System.Xml.Serialization;

namespace Jalbeno.Chor.Forms
{
    [XmlRoot]
    public class EnsembleCastBonusPerActivityViewSettings
    {
        [XmlAttribute]
        public bool ShowAllBonuses { get; set; }
    }
}
