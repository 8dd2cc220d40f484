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
    }
}
