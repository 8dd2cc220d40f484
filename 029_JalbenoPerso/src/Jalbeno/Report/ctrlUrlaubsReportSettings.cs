using System.Windows.Forms;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.Report;

namespace Jalbeno.Report
{
    /// <summary>The settings control of the leave report: the time accounts listed (checked in a list) above the other settings.</summary>
    public class ctrlUrlaubsReportSettings : Jalbeno.Perso.Report.Settings.ReportSettingsGrid
    {
        private readonly CheckedListBox m_accounts = new CheckedListBox { Dock = DockStyle.Top, Height = 80, CheckOnClick = true };

        public ctrlUrlaubsReportSettings()
        {
            Controls.Add(m_accounts);
            m_accounts.ItemCheck += (sender, e) => ((UrlaubsReport)Data).Kontenfilter[(ts_DataZeitkonten)m_accounts.Items[e.Index]] = e.NewValue == CheckState.Checked;
        }

        /// <summary>The report whose settings are edited.</summary>
        public override object Data
        {
            get { return base.Data; }
            set
            {
                base.Data = value;
                m_accounts.Items.Clear();
                foreach (var account in ((UrlaubsReport)value).Kontenfilter)
                    m_accounts.Items.Add(account.Key, account.Value);
            }
        }
    }
}
