/*
 * Keeps a checked list of accounts and a checkbox in step with an
 * AbsencesAccountsReportSettingsModel. Ticking an item updates the model through ItemCheck,
 * entries the model reports as added update the matching check marks through ItemsAdded, and the
 * checkbox writes UseBrokenCountAlgorithm. The Settings setter detaches every handler from the old
 * model before filling the controls from the new one and attaching again.
 */
using System.Collections.Generic;
using System;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.C5;
using System.Windows.Forms;

namespace Jalbeno.Perso.Report
{
    /// <summary>
    /// Einstellungssteuerelement für <see cref="AbsencesAccountsReport"/>.
    /// </summary>
    public partial class AbsencesAccountsReportSettingsControl : UserControl
    {
        private AbsencesAccountsReportSettingsModel m_settings;

        #region Constructor

        /// <summary>
        /// Erzeugen einer Instanz der Klasse <see cref="AbsencesAccountsReportSettingsControl"/>.
        /// </summary>
        public AbsencesAccountsReportSettingsControl()
        {
            InitializeComponent();
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// Die <see cref="AbsencesAccountsReportSettingsModel"/>, die die Einstellungen dieses Steuerelements beinhalten.
        /// </summary>
        public AbsencesAccountsReportSettingsModel Settings
        {
            get
            {
                return m_settings;
            }

            set
            {
                if (m_settings == value)
                {
                    return;
                }

                if (m_settings != null)
                {
                    // Unsubscribing stops the old model's events from changing this list once it
                    // is replaced.
                    m_settings.Accounts.ItemsAdded -= AccountsOnItemsAdded;
                    clbAccounts.Items.Clear();

                    // The handler is removed before Checked is reset to false, so the reset does
                    // not write false into the old model.
                    chkUseBrokenCountAlgorithm.CheckedChanged -= UseBrokenCountAlgorithmOnCheckedChanged;
                    chkUseBrokenCountAlgorithm.Checked = false;
                }

                m_settings = value;

                if (m_settings != null)
                {
                    m_settings.Accounts.ItemsAdded += AccountsOnItemsAdded;
                    InitializeList();

                    // Checked is set before the handler is attached, so loading the model's value
                    // does not trigger a write back to the model.
                    chkUseBrokenCountAlgorithm.Checked = m_settings.UseBrokenCountAlgorithm;

                    chkUseBrokenCountAlgorithm.CheckedChanged += UseBrokenCountAlgorithmOnCheckedChanged;
                }
            }
        }

        #endregion

        /// <summary>
        /// This handler is only attached while m_settings is non-null, so it has a model to write
        /// to.
        /// </summary>
        private void UseBrokenCountAlgorithmOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            m_settings.UseBrokenCountAlgorithm = chkUseBrokenCountAlgorithm.Checked;
        }

        private void AccountsOnItemsAdded(object sender, ItemCountEventArgs<KeyValuePair<ts_DataZeitkonten, bool>> eventArgs)
        {
            // An account that is not already in the list gives index -1 and is ignored, so
            // additions are not appended to the list. SetItemChecked raises ItemCheck, but the
            // model already holds the new value, so that handler skips Update and no loop follows.
            int index = clbAccounts.Items.IndexOf(eventArgs.Item.Key);
            if (index >= 0 && clbAccounts.GetItemChecked(index) != eventArgs.Item.Value)
            {
                clbAccounts.SetItemChecked(index, eventArgs.Item.Value);
            }
        }

        /// <summary>
        /// Liste mit den Einstellungsdaten füllen
        /// </summary>
        private void InitializeList()
        {
            // BeginUpdate and EndUpdate hold back repainting while the list is rebuilt from the
            // model.
            clbAccounts.BeginUpdate();
            clbAccounts.Items.Clear();

            foreach (KeyValuePair<ts_DataZeitkonten, bool> account in m_settings.Accounts)
            {
                clbAccounts.Items.Add(account.Key, account.Value);
            }

            clbAccounts.EndUpdate();
        }

        /// <summary>
        /// Aktualisiert das Modell wenn der Status in der Liste geändert wurde
        /// </summary>
        /// <param name="sender">Das <see cref="CheckedListBox"/>, das den Event verursacht hat.</param>
        /// <param name="e">Informationen über den Eventz.</param>
        private void clbAccounts_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so the new state comes from
            // e.NewValue and not from the list.
            ts_DataZeitkonten account = (ts_DataZeitkonten) clbAccounts.Items[e.Index];

            if (account == null)
            {
                return;
            }

            bool isChecked = (e.NewValue == CheckState.Checked);

            // Update is only called when the state really differs from the model's stored value.
            if (m_settings.Accounts[account] != isChecked)
            {
                m_settings.Accounts.Update(account, isChecked);
            }
        }
    }
}
