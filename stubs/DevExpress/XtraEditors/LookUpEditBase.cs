// Stand-in for DevExpress.XtraEditors.LookUpEditBase (DevExpress): a drop-down editor whose value is
// the ValueMember of a data source row and whose text is that row's DisplayMember.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public abstract class LookUpEditBase : PopupBaseEdit
    {
        private PopupLookUpEditForm m_popupForm;

        public new RepositoryItemLookUpEditBase Properties
        {
            get { return (RepositoryItemLookUpEditBase)base.Properties; }
        }

        /// <summary>The open popup list, or null.</summary>
        public PopupLookUpEditForm PopupForm
        {
            get { return IsPopupOpen ? m_popupForm : null; }
        }

        /// <summary>True when the text is the display text of a row (or empty).</summary>
        public bool IsDisplayTextValid
        {
            get
            {
                object value;
                return TryParseText(Text, out value);
            }
        }

        protected override bool AllowTyping
        {
            get { return Properties.TextEditStyle == TextEditStyles.Standard; }
        }

        protected override bool TryParseText(string text, out object value)
        {
            value = null;
            if (string.IsNullOrEmpty(text) || text == Properties.NullText) return true;
            int index = Properties.GetIndexByDisplayText(text);
            if (index < 0) return false;
            value = Properties.GetKeyValue(index);
            return true;
        }

        /// <summary>The columns the popup shows: field name and caption.</summary>
        protected abstract LookUpColumnInfo[] GetPopupColumns();

        protected override Control CreatePopupControl()
        {
            m_popupForm = new PopupLookUpEditForm(this, GetPopupColumns());
            return m_popupForm;
        }

        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            if (closeMode == PopupCloseMode.Normal && m_popupForm.HasCurrentRow)
                EditValue = m_popupForm.CurrentValue;
            m_popupForm.Dispose();
            Focus();
        }
    }
}
