namespace Jalbeno.Framework.Document
{
    /// <summary>A tab stop at a position in millimeters.</summary>
    public class Tabstop
    {
        public Tabstop()
        {
        }

        /// <summary>A tab stop at the position (millimeters).</summary>
        public Tabstop(double position)
        {
            Position = position;
        }

        public double Position { get; set; }
        public FillCharacter FillCharacter { get; set; }
        public TabstopAlignment Alignment { get; set; }
    }
}
