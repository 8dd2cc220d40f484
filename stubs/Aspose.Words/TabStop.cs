// Stand-in for Aspose.Words (not to be had): a tab stop (position in points).
namespace Aspose.Words
{
    public class TabStop
    {
        public TabStop(double position) : this(position, TabAlignment.Left, TabLeader.None)
        {
        }

        public TabStop(double position, TabAlignment alignment, TabLeader leader)
        {
            Position = position;
            Alignment = alignment;
            Leader = leader;
        }

        public double Position { get; private set; }
        public TabAlignment Alignment { get; set; }
        public TabLeader Leader { get; set; }

        internal TabStop Clone()
        {
            return (TabStop)MemberwiseClone();
        }
    }
}
