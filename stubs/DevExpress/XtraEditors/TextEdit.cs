// Stand-in for DevExpress.XtraEditors.TextEdit (DevExpress): an editor with a text box; the text is
// the display text of EditValue (shown anew by Refresh) and typed text becomes EditValue when validated.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        private readonly TextBox m_textBox = new TextBox();
        private bool m_updatingText;

        public TextEdit()
        {
            m_textBox.Dock = DockStyle.Fill;
            Controls.Add(m_textBox);
            // Keys and wheel of the inner text box reach the editor's own handlers.
            m_textBox.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            m_textBox.KeyDown += (s, e) => OnKeyDown(e);
            m_textBox.KeyPress += (s, e) => OnKeyPress(e);
            m_textBox.MouseWheel += (s, e) => OnMouseWheel(e);
            m_textBox.TextChanged += (s, e) => { if (!m_updatingText) IsModified = true; OnTextChanged(e); };
            m_textBox.Validating += (s, e) => { if (!DoValidate()) e.Cancel = true; };
            Size = new System.Drawing.Size(100, 20);
            ApplyBorder();
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        /// <summary>True after the user typed and before the text was taken over.</summary>
        [Browsable(false)]
        private bool IsModified { get; set; }

        public override string Text
        {
            get { return m_textBox.Text; }
            set
            {
                m_textBox.Text = value;
                IsModified = true;
                DoValidate();
            }
        }

        public int SelectionStart
        {
            get { return m_textBox.SelectionStart; }
            set { m_textBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return m_textBox.SelectionLength; }
            set { m_textBox.SelectionLength = value; }
        }

        protected TextBox TextBox
        {
            get { return m_textBox; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_textBox.Focus();
        }

        protected override void OnEditValueChanged()
        {
            UpdateDisplayText();
            base.OnEditValueChanged();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ApplyBorder();
            UpdateDisplayText();
        }

        private void ApplyBorder()
        {
            m_textBox.BorderStyle = base.Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            m_textBox.ReadOnly = !AllowTyping;
        }

        /// <summary>Whether the user may type into the text box.</summary>
        protected virtual bool AllowTyping
        {
            get { return true; }
        }

        /// <summary>Shows the current display text of EditValue (e.g. of a row renamed), unless the user typed, and redraws.</summary>
        public override void Refresh()
        {
            if (!IsModified) UpdateDisplayText();
            base.Refresh();
        }

        /// <summary>Shows the display text of EditValue (the null text or prompt for no value).</summary>
        protected void UpdateDisplayText()
        {
            m_updatingText = true;
            m_textBox.Text = EditValue == null || EditValue == DBNull.Value
                ? Properties.EmptyText
                : Properties.GetDisplayText(EditValue);
            m_updatingText = false;
            IsModified = false;
        }

        /// <summary>
        /// Parses typed text into EditValue. Text that does not parse raises InvalidValue and is
        /// replaced by the display text of the current value.
        /// </summary>
        public override bool DoValidate()
        {
            if (!IsModified) return true;
            object value;
            if (TryParseText(m_textBox.Text, out value))
            {
                EditValue = value;
                UpdateDisplayText();
                return true;
            }
            bool keep = OnInvalidValue();
            UpdateDisplayText();
            return keep;
        }

        /// <summary>Turns typed text into a value; an empty text is no value.</summary>
        protected virtual bool TryParseText(string text, out object value)
        {
            value = string.IsNullOrEmpty(text) ? null : text;
            return true;
        }
    }
}
