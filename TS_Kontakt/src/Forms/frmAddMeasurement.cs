/*
 * Modal dialog that asks for a measurement date and closes with OK only once a date is picked.
 */
using System;
using System.Windows.Forms;

namespace Jalbeno.Kontakt.Forms
{
    public partial class frmAddMeasurement : Form
    {
        public frmAddMeasurement()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Without a date the error provider marks the picker and the dialog stays open.
            if (!dtpMeasurementDay.Value.HasValue)
            {
                this.errorProvider.SetError(this.dtpMeasurementDay, frmAddBodyMeasurement_SR.DateMissing_Message);
                this.dtpMeasurementDay.Focus();
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        public DateTime MeasurementDay
        {
            // Valid only once a date is set, such as after an OK result.
            get { return dtpMeasurementDay.Value.Value; }
            set { dtpMeasurementDay.Value = value; }
        }

        private void dtpMeasurementDay_ValueChanged(object sender, EventArgs e)
        {
            // Any change of the date clears the missing-date error.
            this.errorProvider.SetError(this.dtpMeasurementDay, String.Empty);
        }
    }
}
