/*
 * XML-serialisable name settings whose constructor sets the defaults ', ' as delimiter, '.' for
 * FirstNameCharDot and 1 for NumberOfCharsOfFirstName.
 */
namespace Jalbeno.Kontakt
{
    using DataClasses.Personal;

    using System.Xml.Serialization;

    using Jalbeno.Framework.Annotations;

    [XmlRoot]
    public class SearchNameSettings
    {
        #region Properties

        public string NameDelimiter { get; set; }

        public string FirstNameCharDot { get; set; }

        public int NumberOfCharsOfFirstName { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Written as xml:space="preserve" so XML processors keep whitespace, such as the space in
        /// ', '.
        /// </summary>
        [XmlAttribute("xml:space")]
        public string SpacePreserve = "preserve";

        public SearchNameSettings()
        {
            FirstNameCharDot = ".";
            NameDelimiter = ", ";
            NumberOfCharsOfFirstName = 1;
        }
        #endregion Methods
    }
}
