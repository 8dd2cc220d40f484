namespace Jalbeno.Framework
{
    /// <summary>A piece of a cell's text with its font (no format: the cell's own).</summary>
    public class FormattedText
    {
        public string Text { get; set; }

        public FontFormat Format { get; set; }
    }
}
