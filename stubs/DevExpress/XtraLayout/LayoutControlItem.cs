// Stand-in for DevExpress.XtraLayout.LayoutControlItem (DevExpress): a control with its caption to
// the left (and an info icon with a tool tip), in a layout control.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutControlItem : BaseLayoutItem
    {
        private Size m_textSize;

        public LayoutControlItem()
        {
            OptionsToolTip = new OptionsToolTip();
            AppearanceItemCaption = new AppearanceObject();
            ImageToTextDistance = 5;
            TextToControlDistance = 5;
        }

        public Control Control { get; set; }

        public OptionsToolTip OptionsToolTip { get; private set; }

        public Image Image { get; set; }

        public ContentAlignment ImageAlignment { get; set; }

        public int ImageToTextDistance { get; set; }

        public TextAlignModeItem TextAlignMode { get; set; }

        public int TextToControlDistance { get; set; }

        public AppearanceObject AppearanceItemCaption { get; private set; }

        /// <summary>The size of the caption: set with CustomSize, else measured from the text.</summary>
        public Size TextSize
        {
            get { return TextAlignMode == TextAlignModeItem.CustomSize || !m_textSize.IsEmpty ? m_textSize : TextRenderer.MeasureText(Text ?? string.Empty, AppearanceItemCaption.Font ?? Control.DefaultFont); }
            set { m_textSize = value; }
        }

        public override int Height
        {
            get { return base.Height > 0 ? base.Height : (Control == null ? 0 : Control.Height) + Padding.Top + Padding.Bottom; }
            set { base.Height = value; }
        }
    }
}
