// Stand-in for Aspose.Cells (not to be had): a run of characters of a cell or text box.
namespace Aspose.Cells
{
    public class FontSetting
    {
        internal FontSetting(Font font)
        {
            Font = font;
        }

        public Font Font { get; private set; }
    }
}
