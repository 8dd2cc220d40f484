using System;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Kontakt.Forms;

namespace Jalbeno.Kontakt.Contracts
{
    public partial class ContractTrackingDetailDialog : Form
    {
        public ContractTrackingDetailDialog(ts_DataPersContractTracking tracking)
        {
            InitializeComponent();
            
            // The type is set before the bindings so they resolve against its properties. The
            // tracking entry is added only after the bindings exist.
            bindingSource1.DataSource = typeof(ts_DataPersContractTracking);
            // Dates are written back on validation, that is when the picker loses focus.
            dtpDeadlineDate.DataBindings.Add("Value", bindingSource1, "DeadlineDate", true, DataSourceUpdateMode.OnValidation, null);
            dtpTrackingDate.DataBindings.Add("Value", bindingSource1, "TrackingDate", true, DataSourceUpdateMode.OnValidation, null);
            txtNote.DataBindings.Add("Text", bindingSource1, "Note");
            bindingSource1.Add(tracking);

            m_tracking = tracking;

            var contract = tracking.ContractConfirmation.Contract;
            lblDescription.Text = $"{contract.PersonName.AddWithBrackets(tracking.ContractConfirmation.Subject)} - {tracking.ContractTrackingStatus.Name} - {tracking.UserNameCreate}";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // FormClosing reverts the values the bindings have already written into the entry.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Runs on every close, including Cancel and the title-bar close box. Unless the dialog was
        /// confirmed with OK, edits are reverted before the entry is saved.
        /// </summary>
        private void ContractTrackingDetailDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                m_tracking.RejectChanges();
            m_tracking.Save();
        }

        private readonly ts_DataPersContractTracking m_tracking;
    }
}
