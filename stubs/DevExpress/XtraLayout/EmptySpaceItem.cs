// Stand-in for DevExpress.XtraLayout.EmptySpaceItem (DevExpress): space that takes the rest of the layout.
using System.Drawing;

namespace DevExpress.XtraLayout
{
    public class EmptySpaceItem : BaseLayoutItem
    {
        public bool AllowHotTrack { get; set; }

        public Size TextSize { get; set; }
    }
}
