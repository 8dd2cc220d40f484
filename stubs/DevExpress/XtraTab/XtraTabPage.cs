// Stand-in for DevExpress.XtraTab.XtraTabPage (DevExpress): a page of a tab control (a Windows Forms tab page).
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }
}
