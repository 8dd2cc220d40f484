// Stand-in for DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs (DevExpress): the button a
// ButtonEdit click is about.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing
{
    public class EditorButtonObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }
}
