// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit (DevExpress): settings of a
// text editor: null handling and edit mask.
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private string m_nullText;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
        }

        public DefaultBoolean AllowNullInput { get; set; }

        /// <summary>Text shown when the editor has no value.</summary>
        public string NullText
        {
            get { return m_nullText; }
            set { m_nullText = value; OnPropertiesChanged(); }
        }

        public MaskProperties Mask { get; private set; }

        /// <summary>Text shown, when NullValuePromptShowForEmptyValue, for no value where there is no NullText.</summary>
        public string NullValuePrompt { get; set; }

        public bool NullValuePromptShowForEmptyValue { get; set; }

        /// <summary>The text shown for no value.</summary>
        internal string EmptyText
        {
            get { return !string.IsNullOrEmpty(NullText) || !NullValuePromptShowForEmptyValue ? NullText ?? string.Empty : NullValuePrompt ?? string.Empty; }
        }

        /// <summary>With a date/time mask the value is shown in that format.</summary>
        protected override string GetDisplayTextCore(object editValue)
        {
            if (editValue is System.DateTime && Mask.MaskType != MaskType.None && !string.IsNullOrEmpty(Mask.EditMask))
                return ((System.DateTime)editValue).ToString(Mask.EditMask);
            return base.GetDisplayTextCore(editValue);
        }
    }
}
