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

        /// <summary>The designer's full form; width, state, alignment, shortcut, appearance and super tip are not shown.</summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, DevExpress.Utils.KeyShortcut shortcut, DevExpress.Utils.AppearanceObject appearance,
            string toolTip, object tag, DevExpress.Utils.SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption;
            Image = image;
            ToolTip = toolTip;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }

        /// <summary>Whether the button can be clicked.</summary>
        public bool Enabled { get; set; } = true;

        private bool m_visible = true;

        /// <summary>Whether the editor shows the button.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                m_visible = value;
                if (Collection != null) Collection.OnChanged();
            }
        }

        /// <summary>Position in the editor's button collection, -1 when in none.</summary>
        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }
    }
}
