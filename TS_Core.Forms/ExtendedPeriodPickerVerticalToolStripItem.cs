using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>The period picker (ExtendedPeriodPickerVertical) in a tool strip.</summary>
    public class ExtendedPeriodPickerVerticalToolStripItem : ToolStripControlHost
    {
        public ExtendedPeriodPickerVerticalToolStripItem() : base(new ExtendedPeriodPickerVertical())
        {
        }

        public ExtendedPeriodPickerVertical Picker
        {
            get { return (ExtendedPeriodPickerVertical)Control; }
        }

        /// <summary>The picker's own size: what a tool strip would measure of it leaves no room for its boxes.</summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            return Control.Size;
        }
    }
}
