// Stand-in for DevExpress.XtraEditors.XtraForm (DevExpress): a Windows Forms form with an
// appearance whose back color applies when Options.UseBackColor is set.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            if (Appearance.Options.UseBackColor)
                BackColor = Appearance.BackColor;
            base.OnLoad(e);
        }
    }
}
