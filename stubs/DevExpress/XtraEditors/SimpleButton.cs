// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress): a Windows Forms button.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
    }
}
