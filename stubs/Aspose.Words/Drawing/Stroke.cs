// Stand-in for Aspose.Words (not to be had): the outline of a shape.
namespace Aspose.Words.Drawing
{
    public class Stroke
    {
        public Stroke()
        {
            On = true;
        }

        public bool On { get; set; }
    }
}
