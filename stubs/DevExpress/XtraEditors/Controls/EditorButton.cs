// Stand-in for DevExpress.XtraEditors.Controls.EditorButton (DevExpress): a button at the right of a
// ButtonEdit, shown with its kind's glyph, its caption or its image.
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        internal EditorButtonCollection Collection;

        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }

        /// <summary>Position in the editor's button collection, -1 when in none.</summary>
        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }
    }
}
