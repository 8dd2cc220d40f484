// Stand-in for DevExpress.XtraEditors.Controls.BorderStyles (DevExpress): border of an editor.

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat }
}
