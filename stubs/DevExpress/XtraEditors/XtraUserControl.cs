// Stand-in for DevExpress.XtraEditors.XtraUserControl (DevExpress): a Windows Forms user control.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
    }
}
