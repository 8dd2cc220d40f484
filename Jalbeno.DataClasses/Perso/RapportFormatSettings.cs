using System.Drawing;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The texts of a time sheet: after the table and in the footer (with the fields of the time sheet converter).</summary>
    public class RapportFormatSettings
    {
        public string AfterTableText { get; set; }

        public string FooterText { get; set; }

        /// <summary>The footer font as "name;size" (e.g. "Arial;8").</summary>
        public string FooterTextFontName { get; set; }

        [XmlIgnore]
        public Font FooterTextFont
        {
            get
            {
                if (string.IsNullOrEmpty(FooterTextFontName))
                    return null;
                string[] parts = FooterTextFontName.Split(';');
                return new Font(parts[0], parts.Length > 1 ? float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : 8f);
            }
        }
    }
}
