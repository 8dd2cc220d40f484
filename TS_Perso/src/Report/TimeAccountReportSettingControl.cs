/*
 * Shows the time accounts whose Formula is in DienstplanSummenListe.SupportedFormulas as a
 * checklist, and keeps the Accounts list of a TimeAccountReportSettingsModel in step with it.
 * Assigning Settings rebuilds the list, checking each account the model already holds. Checking or
 * unchecking an item then adds that account to the list or removes it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.C5;

namespace Jalbeno.Perso.Report
{
    public class TimeAccountReportSettingControl : UserControl
    {
        private TimeAccountReportSettingsModel m_settings;
        private System.ComponentModel.IContainer components;
        private CheckedListBox clbAccounts;
        private ToolTip toolTip;

        public TimeAccountReportSettingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The model must not be null, because the setter reads its Accounts at once to set the
        /// check marks.
        /// </summary>
        public TimeAccountReportSettingsModel Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                InitializeList();
            }
        }

        private void AccountsOnItemsAdded(object sender, ItemCountEventArgs<KeyValuePair<ts_DataZeitkonten, bool>> eventArgs)
        {
            var index = clbAccounts.Items.IndexOf(eventArgs.Item.Key);
            if (index >= 0 && clbAccounts.GetItemChecked(index) != eventArgs.Item.Value)
            {
                clbAccounts.SetItemChecked(index, eventArgs.Item.Value);
            }
        }

        private void InitializeList()
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the list is redrawn once.
            clbAccounts.BeginUpdate();
            clbAccounts.Items.Clear();

            var data = ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.Zeitkonten);
            foreach (var account in data.Where(n => Jalbeno.Perso.Einsatzplan.Summen.DienstplanSummenListe.SupportedFormulas.Contains(n.Formula)))
            {
                clbAccounts.Items.Add(account, m_settings.Accounts.Contains(account));
            }

            clbAccounts.EndUpdate();
        }

        /// <summary>
        /// ItemCheck runs before the check state changes, so the new state comes from e.NewValue
        /// rather than from the list.
        /// </summary>
        private void clbAccounts_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var account = (ts_DataZeitkonten)clbAccounts.Items[e.Index];
            if (account == null)
            {
                return;
            }

            var check = e.NewValue == CheckState.Checked;

            // The Contains tests keep each account in Accounts at most once and make removing an
            // absent account do nothing.
            if (check && !m_settings.Accounts.Contains(account))
            {
                m_settings.Accounts.Add(account);
            }
            else if (!check && m_settings.Accounts.Contains(account))
            {
                m_settings.Accounts.Remove(account);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.clbAccounts = new System.Windows.Forms.CheckedListBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // clbAccounts
            // 
            this.clbAccounts.CheckOnClick = true;
            this.clbAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbAccounts.FormattingEnabled = true;
            this.clbAccounts.IntegralHeight = false;
            this.clbAccounts.Location = new System.Drawing.Point(0, 0);
            this.clbAccounts.Name = "clbAccounts";
            this.clbAccounts.Size = new System.Drawing.Size(422, 193);
            this.clbAccounts.TabIndex = 12;
            this.clbAccounts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbAccounts_ItemCheck);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 20000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // TimeAccountReportSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clbAccounts);
            this.Name = "TimeAccountReportSettingControl";
            this.Size = new System.Drawing.Size(422, 193);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
