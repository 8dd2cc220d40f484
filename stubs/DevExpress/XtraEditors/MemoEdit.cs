// Stand-in for DevExpress.XtraEditors.MemoEdit (DevExpress): a text editor of several lines.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            TextBox.Multiline = true;
            TextBox.WordWrap = true;
            TextBox.ScrollBars = ScrollBars.Vertical;
            Height = 60;
        }
    }
}
