using System.Xml.Serialization;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Perso
{
    /// <summary>
    /// With no name given, the root element is named after the class, so renaming the class breaks
    /// loading of saved files.
    /// </summary>
    [XmlRoot]
    [SettingsInfo("theaPerso", "ApplicationSettings")]
    public class PersoApplicationSettings
    {
        /// <summary>
        /// Afficher les retours maladie
        /// </summary>
        public bool DisplaySickReturns { get; set; }
        
        /// <summary>
        /// Mettre automatiquement les minutes
        /// </summary>
        public bool AutoCompleteMinutes { get; set; }
        
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; any setting missing from the
        /// XML keeps its default of false.
        /// </summary>
        public PersoApplicationSettings()
        {
           
        }
    }
}
