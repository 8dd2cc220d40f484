// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the page thumbnails (not shown here).
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class PreviewThumbnailView : Control
    {
        public bool UseImageAsThumbnail { get; set; }
    }
}
