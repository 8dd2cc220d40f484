namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>How a data class grid prints its rows: shown in a preview or printed at once, under a caption.</summary>
    public class GridPrintOptions
    {
        public OutputFunction DefaultOutputFunction { get; set; }

        public string DialogCaption { get; set; }
    }
}
