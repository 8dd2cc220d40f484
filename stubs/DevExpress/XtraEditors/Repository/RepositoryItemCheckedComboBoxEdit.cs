// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit (DevExpress):
// settings of an editor whose value is the values (ValueMember) of the checked rows of DataSource,
// joined by the separator; with no row checked the prompt is shown.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemCheckedComboBoxEdit()
        {
            SeparatorChar = ',';
            AllowMultiSelect = true;
            SelectAllItemVisible = true;
            Items = new Controls.CheckedListBoxItemCollection();
        }

        /// <summary>Entries given directly instead of a DataSource; their CheckState follows the popup.</summary>
        public Controls.CheckedListBoxItemCollection Items { get; private set; }

        /// <summary>Whether the popup offers an entry that checks all rows.</summary>
        public bool SelectAllItemVisible { get; set; }

        public char SeparatorChar { get; set; }

        public bool AllowMultiSelect { get; set; }

        /// <summary>The text of the entry that checks all rows.</summary>
        public string SelectAllItemCaption { get; set; }

        public string NullValuePrompt { get; set; }

        public bool NullValuePromptShowForEmptyValue { get; set; }

        /// <summary>The values of the edit value ("1, 3" gives "1" and "3").</summary>
        internal IList<string> SplitValues(object editValue)
        {
            return Convert.ToString(editValue).Split(SeparatorChar).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
        }

        protected override string GetDisplayTextCore(object editValue)
        {
            IList<string> values = SplitValues(editValue);
            if (values.Count == 0)
                return NullValuePrompt ?? string.Empty;
            return string.Join(SeparatorChar + " ", values.Select(v => base.GetDisplayTextCore(v)));
        }
    }
}
