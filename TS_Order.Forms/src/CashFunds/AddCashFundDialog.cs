/*
 * Collects the details of a new cash fund in a fixed modal dialog: cost centre, first amount,
 * currency, reference, note and the permanent flag. The caller reads the entered values back
 * through the properties once the dialog returns OK. Clicking OK runs a chain of checks that marks
 * only the first failing field and closes the dialog only when all checks pass. Cancel closes it
 * through the button's DialogResult, without any code. The lookups are filled only at runtime,
 * from the service and the EUR-unit currency list.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalbeno.Core;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.CashFunds
{
    /// <summary>
    /// Asks for a new cash fund: its cost centre (those the user may keep funds on), its first deposit
    /// (amount, currency, reference), a note and whether it is permanent; OK only with all of them.
    /// </summary>
    public class AddCashFundDialog : Form
    {
        private readonly LookUpEdit cboCostCenter = new LookUpEdit();
        private readonly TextBox txtAmount = new TextBox();
        private readonly LookUpEdit cboCurrency = new LookUpEdit();
        private readonly TextBox txtReference = new TextBox();
        private readonly TextBox txtNote = new TextBox { Multiline = true, Height = 60 };
        private readonly CheckBox chkPermanent = new CheckBox();
        /// <summary>
        /// Unlike Cancel, this button has no DialogResult, so the form stays open until btnOK_Click
        /// accepts the input.
        /// </summary>
        private readonly Button btnOK = new Button { Text = "OK" };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Shows the validation message next to the failing control.
        /// </summary>
        private readonly ErrorProviderEx errorProvider = new ErrorProviderEx();

        public AddCashFundDialog(ICashFundService cashFundService)
        {
            Text = Resources.CashFundsManagementView_Add_ButtonText;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(380, 250);
            // Two columns per row: the caption in the first, the control in the second.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            AddRow(table, Resources.CashFundsManagementView_InitializeGrid_CostCenter_ColumnHeader, cboCostCenter);
            AddRow(table, Resources.CashFundDetailsView_PositionValueColumnCaption, txtAmount);
            AddRow(table, Resources.CashFundDetailsView_PositionCurrencyColumnCaption, cboCurrency);
            AddRow(table, Resources.CashFundDetailsView_PositionReferenceColumnCaption, txtReference);
            AddRow(table, Resources.CashFundsManagementView_InitializeGrid_Description_ColumnHeader, txtNote);
            AddRow(table, Resources.CashFundsManagementView_InitializeGrid_Permanent_ColumnHeader, chkPermanent);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            // With right-to-left flow, Cancel, added first, sits at the right edge and OK to its
            // left.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(table);
            Controls.Add(buttons);
            // Enter triggers the same validation as clicking OK, and Escape cancels.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            errorProvider.ContainerControl = this;
            btnOK.Click += btnOK_Click;

            // The lookups need the service and the currency data, which are not available in the
            // designer.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }
            cboCostCenter.SetData("Description", cashFundService.GetCostCentersToWrite());
            cboCurrency.SetData("CurrencyName", ts_DataCurrency_C.GetCurrenciesByUnit(CurrencyUnit.EUR));
            // Preselecting the first currency means the currency check normally passes unless the
            // user clears it.
            cboCurrency.SelectFirstItem();
        }

        /// <summary>
        /// This is null while no cost centre is chosen.
        /// </summary>
        public ts_DataCostCenter CostCenter
        {
            get { return cboCostCenter.EditValue as ts_DataCostCenter; }
            set { cboCostCenter.EditValue = value; }
        }

        public decimal Amount
        {
            get
            {
                decimal amount;
                // The text is parsed with the current culture and thousands separators are
                // allowed: under a German culture "1.234,50" gives 1234.50. Text that does not
                // parse returns 0, so callers should read this only after OK.
                return decimal.TryParse(txtAmount.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out amount) ? amount : 0;
            }
            // N2 writes the value in the same culture, so a value that was set parses back
            // unchanged.
            set { txtAmount.Text = value.ToString("N2", CultureInfo.CurrentCulture); }
        }

        public ts_DataCurrency Currency
        {
            get { return cboCurrency.EditValue as ts_DataCurrency; }
            set { cboCurrency.EditValue = value; }
        }

        public string Reference
        {
            get { return txtReference.Text; }
            set { txtReference.Text = value; }
        }

        public string Note
        {
            get { return txtNote.Text; }
            set { txtNote.Text = value; }
        }

        public bool IsPermanent
        {
            get { return chkPermanent.Checked; }
            set { chkPermanent.Checked = value; }
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            control.Dock = DockStyle.Fill;
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        /// <summary>
        /// The checks run in a fixed order, and only the first failure is marked. For example, with
        /// neither cost centre nor amount entered, only the cost centre is flagged, and the amount
        /// error appears on the next click. Note and permanent are not checked. The amount parsed
        /// here only serves the format check.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Errors from the previous click are removed first, so only the current first failure
            // stays marked.
            errorProvider.ClearErrors();
            decimal amount;
            if (CostCenter == null)
            {
                errorProvider.SetError(cboCostCenter, Resources.AddCashFundDialog_CostCenterMissing);
            }
            else if (string.IsNullOrEmpty(txtAmount.Text))
            {
                errorProvider.SetError(txtAmount, Resources.AddCashFundDialog_AmountMissing);
            }
            else if (!decimal.TryParse(txtAmount.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out amount))
            {
                errorProvider.SetError(txtAmount, Resources.AddCashFundDialog_AmountBadFormat);
            }
            else if (Currency == null)
            {
                errorProvider.SetError(cboCurrency, Resources.AddCashFundDialog_CurrencyMissing);
            }
            else if (string.IsNullOrEmpty(Reference))
            {
                errorProvider.SetError(txtReference, Resources.AddCashFundDialog_ReferenceMissing);
            }
            else
            {
                // Setting DialogResult on a modal form already ends ShowDialog, and Close ends it
                // the same way.
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
