// Stand-in for DevExpress.XtraEditors.ButtonEdit (DevExpress): a text editor with the buttons of
// Properties.Buttons at its right edge; a click goes to OnClickButton, which raises ButtonClick.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel m_buttonPanel = new FlowLayoutPanel();
        private readonly ToolTip m_buttonTips = new ToolTip();

        public ButtonEdit()
        {
            m_buttonPanel.Dock = DockStyle.Right;
            m_buttonPanel.AutoSize = true;
            m_buttonPanel.WrapContents = false;
            m_buttonPanel.Margin = Padding.Empty;
            m_buttonPanel.Padding = Padding.Empty;
            Controls.Add(m_buttonPanel);
            Properties.Buttons.Changed += (s, e) => CreateButtons();
        }

        /// <summary>Raised when a button is clicked (the event of Properties).</summary>
        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        private void CreateButtons()
        {
            m_buttonPanel.Controls.Clear();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                string text = editorButton.Image != null || editorButton.Kind == ButtonPredefines.Combo && editorButton.Caption == null ? string.Empty : editorButton.Caption ?? Glyph(editorButton.Kind);
                var button = new Button
                {
                    Margin = Padding.Empty,
                    FlatStyle = FlatStyle.Flat,
                    Height = Height,
                    Width = 18,
                    TabStop = false,
                    Image = editorButton.Image ?? (editorButton.Kind == ButtonPredefines.Combo && editorButton.Caption == null ? ComboArrow : null),
                    Tag = editorButton,
                    Visible = editorButton.Visible,
                    Enabled = editorButton.Enabled
                };
                if (editorButton.Image == null && !string.IsNullOrEmpty(editorButton.Caption))
                    button.Width = TextRenderer.MeasureText(editorButton.Caption, Font).Width + 8;
                button.FlatAppearance.BorderSize = 0;
                // Mono paints no text on a button lower than the text with its margins (as the editor's 20 pixels): the text is painted here
                button.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, text, Font, ((Control)s).ClientRectangle, ((Control)s).Enabled ? ForeColor : SystemColors.GrayText,
                                                                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                button.Click += (s, e) => OnClickButton(new EditorButtonObjectInfoArgs((EditorButton)((Button)s).Tag));
                if (!string.IsNullOrEmpty(editorButton.ToolTip)) m_buttonTips.SetToolTip(button, editorButton.ToolTip);
                m_buttonPanel.Controls.Add(button);
            }
        }

        /// <summary>The drop-down arrow of Combo buttons.</summary>
        private static Image ComboArrow
        {
            get
            {
                var arrow = new Bitmap(9, 5);
                using (var g = Graphics.FromImage(arrow))
                    g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(0, 0), new Point(8, 0), new Point(4, 4) });
                return arrow;
            }
        }

        private static string Glyph(ButtonPredefines kind)
        {
            // Kinds not listed, such as Up or Down, get an empty button here, unlike DevExpress,
            // which draws a glyph for each predefined kind.
            switch (kind)
            {
                case ButtonPredefines.Right: return ">";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Delete: return "x";
                case ButtonPredefines.Ellipsis: return "...";
                default: return string.Empty;
            }
        }

        /// <summary>Raised when one of the buttons is pressed (before its click).</summary>
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Clicks the button in code.</summary>
        public void PerformClick(EditorButton button)
        {
            OnClickButton(new EditorButtonObjectInfoArgs(button));
        }

        protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            // ButtonPressed comes on the click in this stub, just before ButtonClick, unlike
            // DevExpress, which raises it when the mouse button goes down on the button.
            if (ButtonPressed != null) ButtonPressed(this, new ButtonPressedEventArgs(buttonInfo.Button));
            Properties.RaiseButtonClick(this, buttonInfo.Button);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_buttonTips.Dispose();
            base.Dispose(disposing);
        }
    }
}
