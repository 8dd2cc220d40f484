// Stand-in for DevExpress.XtraEditors.FilterEditorViewMode (DevExpress): kind of filter editor.

namespace DevExpress.XtraEditors
{
    public enum FilterEditorViewMode { Visual, Text, VisualAndText }
}
