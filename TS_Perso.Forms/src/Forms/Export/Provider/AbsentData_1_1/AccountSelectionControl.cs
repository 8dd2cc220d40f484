using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.Export.Provider.AbsentData_1_1
{
    /// <summary>The time accounts to choose for the absence export, and whether broken absences count by the old way.</summary>
    public class AccountSelectionControl : UserControl
    {
        private readonly CheckedListBox m_lstAccounts = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly CheckBox m_chkBrokenCount = new CheckBox { Dock = DockStyle.Bottom, Text = Resources.AccountSelectionControl_UseBrokenCountAlgorithm };

        public AccountSelectionControl()
        {
            Controls.Add(m_lstAccounts);
            Controls.Add(m_chkBrokenCount);
        }

        /// <summary>Whether absences broken by other days are counted each on its own.</summary>
        public bool UseBrokenCountAlgorithm
        {
            get { return m_chkBrokenCount.Checked; }
            set { m_chkBrokenCount.Checked = value; }
        }

        /// <summary>Lists the accounts offered, checking the selected ones (a selected account not offered is listed too).</summary>
        protected void Initialize(IEnumerable<ts_DataZeitkonten> accounts, IEnumerable<ts_DataZeitkonten> selected)
        {
            var selectedAccounts = new HashSet<ts_DataZeitkonten>(selected ?? Enumerable.Empty<ts_DataZeitkonten>());
            m_lstAccounts.Items.Clear();
            foreach (ts_DataZeitkonten account in accounts.Union(selectedAccounts))
                m_lstAccounts.Items.Add(account, selectedAccounts.Contains(account));
        }

        protected IList<ts_DataZeitkonten> GetSelectedAccounts()
        {
            return m_lstAccounts.CheckedItems.OfType<ts_DataZeitkonten>().ToList();
        }
    }
}
