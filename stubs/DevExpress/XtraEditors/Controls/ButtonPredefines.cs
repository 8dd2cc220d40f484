// Stand-in for DevExpress.XtraEditors.Controls.ButtonPredefines (DevExpress): the kind of an editor
// button, which decides its glyph.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Ellipsis,
        Combo,
        Right,
        Plus,
        Minus,
        Delete
    }
}
