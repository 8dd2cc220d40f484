// Stand-in for DevExpress.XtraEditors.LabelControl (DevExpress): a Windows Forms label whose
// appearance font applies to its text.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (sender, e) =>
            {
                if (Appearance.Font != null) Font = Appearance.Font;
                Image = Appearance.Image;
                ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                TextAlign = Image == null ? TextAlign : System.Drawing.ContentAlignment.MiddleRight;
            };
        }

        /// <summary>Where the image stands beside the text.</summary>
        public ImageAlignToText ImageAlignToText { get; set; }

        /// <summary>The control whose style the label takes (its layout control).</summary>
        public object StyleController { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }
}
