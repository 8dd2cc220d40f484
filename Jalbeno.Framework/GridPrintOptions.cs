namespace Jalbeno.Framework
{
    /// <summary>How a grid is printed or saved: the file it is saved to, its header, orientation.</summary>
    public class GridPrintOptions
    {
        public string FileName { get; set; }

        public string Header { get; set; }

        public bool Landscape { get; set; }
    }
}
