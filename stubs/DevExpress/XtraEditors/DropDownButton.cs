// Stand-in for DevExpress.XtraEditors.DropDownButton (DevExpress): a button that opens its popup
// menu (DropDownControl) under itself when clicked.
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors
{
    public class DropDownButton : SimpleButton
    {
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        public PopupMenu DropDownControl { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownControl != null) DropDownControl.ShowPopup(PointToScreen(new System.Drawing.Point(0, Height)));
        }
    }
}
