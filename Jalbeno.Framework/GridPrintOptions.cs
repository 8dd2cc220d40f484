namespace Jalbeno.Framework
{
    /// <summary>What the print dialog of a grid shows and prints: its texts, where the printout goes, the file it may be written to, its header and orientation.</summary>
    public class GridPrintOptions
    {
        public string DialogCaption { get; set; }

        public string DialogDescription { get; set; }

        /// <summary>The title printed above the grid.</summary>
        public string DocumentCaption { get; set; }

        /// <summary>The line printed below the title.</summary>
        public string DocumentDescription { get; set; }

        public OutputFunction DefaultOutputFunction { get; set; }

        /// <summary>Whether the grid's own formats are printed (else its texts as shown).</summary>
        public bool DefaultPrintFormats { get; set; }

        /// <summary>The file the printout is written to; none: asked for.</summary>
        public string FileName { get; set; }

        /// <summary>The header of the printout.</summary>
        public string Header { get; set; }

        /// <summary>Whether the page is turned to landscape.</summary>
        public bool Landscape { get; set; }
    }
}
