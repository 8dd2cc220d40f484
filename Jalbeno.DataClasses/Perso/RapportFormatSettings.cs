using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>How a time sheet is printed: the texts after the table and in the footer with their fonts, and how many shift columns it has.</summary>
    public class RapportFormatSettings
    {
        public string AfterTableText { get; set; }

        public FontInfo AfterTableTextFont { get; set; } = new FontInfo();

        public string FooterText { get; set; }

        public FontInfo FooterTextFont { get; set; } = new FontInfo();

        /// <summary>The fewest shift columns (-1: no lower bound).</summary>
        public int MinShiftColumnCount { get; set; } = -1;

        /// <summary>The most shift columns (-1: as many as the entries need; 0: none).</summary>
        public int MaxShiftColumnCount { get; set; } = -1;
    }
}
