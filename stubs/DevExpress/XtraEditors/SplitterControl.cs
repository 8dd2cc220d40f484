// Stand-in for DevExpress.XtraEditors.SplitterControl (DevExpress): a Windows Forms splitter.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitterControl : Splitter
    {
    }
}
