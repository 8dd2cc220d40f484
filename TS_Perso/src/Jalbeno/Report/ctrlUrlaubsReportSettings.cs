using System.Windows.Forms;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.Report;

namespace Jalbeno.Report
{
    /// <summary>The settings control of the leave report: the time accounts listed (checked in a list) above the other settings.</summary>
    public class ctrlUrlaubsReportSettings : Jalbeno.Perso.Report.Settings.ReportSettingsGrid
    {
        private readonly CheckedListBox m_accounts = new CheckedListBox { Dock = DockStyle.Top, Height = 80, CheckOnClick = true };
        /// <summary>True while a check goes from the list to the report's filter or back (the other side then follows no more).</summary>
        private bool m_syncing;

        public ctrlUrlaubsReportSettings()
        {
            Controls.Add(m_accounts);
            m_accounts.ItemCheck += (sender, e) => Sync(() => ((UrlaubsReport)Data).Kontenfilter[(ts_DataZeitkonten)m_accounts.Items[e.Index]] = e.NewValue == CheckState.Checked);
        }

        /// <summary>The report whose settings are edited.</summary>
        public override object Data
        {
            get { return base.Data; }
            set
            {
                base.Data = value;
                m_accounts.Items.Clear();
                var filter = ((UrlaubsReport)value).Kontenfilter;
                Sync(() => { foreach (var account in filter) m_accounts.Items.Add(account.Key, account.Value); });
                // The checks the report's LoadSettings restores later show too.
                filter.ItemsAdded += (sender, e) => Sync(() => m_accounts.SetItemChecked(m_accounts.Items.IndexOf(e.Item.Key), e.Item.Value));
            }
        }

        private void Sync(System.Action change)
        {
            if (m_syncing)
                return;
            m_syncing = true;
            change();
            m_syncing = false;
        }
    }
}
