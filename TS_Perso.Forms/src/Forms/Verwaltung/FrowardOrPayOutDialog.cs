/*
 * Shows a modal choice of how a time-account balance is closed: transfer everything, pay out with
 * a threshold value, or move to another account with a threshold value, plus a flag for forwarding
 * negative overtime. The caller seeds the controls through SetValues, shows the form, and after OK
 * reads CloseValueMode, UntilValue, OtherAccount and ForwardNegativeOvertime. Those properties
 * keep no fields of their own and read the controls directly. The account lookup is filled in the
 * constructor from the basic cache.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Formulas.Settings;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Perso.Forms.Verwaltung {
    public class FrowardOrPayOutDialog : Form {
        private IContainer components;
        private Panel pnlHeader;
        private PictureBox pbIcon;
        private Label lblDescription;
        private Label lblCaption;
        private LabelWithDivider lblHeadDivider;
        private Panel pnlFooter;
        private LabelWithDivider lblFootDivider;
        private Button btnOK;
        private Button btnCancel;
        private NumericUpDown nudPayOutOvertime;
        private CheckBox chkForwardNegativeOvertime;
        private RadioButton rbPayOut;
        private RadioButton rbOtherAccount;
        private RadioButton rbTransferAll;
        private Label label1;
        private Label label2;
        private NumericUpDown nudTransferFrom;
        private LookUpEdit cboAccount;
        private Label lblAccount;

        public FrowardOrPayOutDialog() {
            InitializeComponent();

            // Bindings and cache lookups are skipped in the designer, where no runtime data is
            // available.
            if (DesignUtilities.InDesignMode)
                return;

            // Binding Enabled to each radio's Checked keeps only the inputs of the chosen option
            // editable without change handlers.
            nudPayOutOvertime.DataBindings.Add("Enabled", rbPayOut, "Checked");
            nudTransferFrom.DataBindings.Add("Enabled", rbOtherAccount, "Checked");
            cboAccount.DataBindings.Add("Enabled", rbOtherAccount, "Checked");

            // OtherAccount later casts EditValue straight to ts_DataZeitkonten, so the items
            // handed to the lookup here must be of that type.
            cboAccount.SetData("Name", ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.DataZeitkonten));
        }

        /// <summary>
        /// Writes the header's description label, not lblCaption and not the window title.
        /// </summary>
        public string Caption {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        /// <summary>
        /// Null in Default mode. Otherwise the threshold of the checked option, e.g. 12.50 in the
        /// pay-out box gives 12.5.
        /// </summary>
        public double? UntilValue {
            get {
                if (rbPayOut.Checked)
                    return Convert.ToDouble(nudPayOutOvertime.Value);
                if (rbOtherAccount.Checked)
                    return Convert.ToDouble(nudTransferFrom.Value);

                return null;
            }
        }

        /// <summary>
        /// Seeds the dialog before it is shown, and untilValue is ignored in Default mode. Checking
        /// one radio unchecks its siblings in the same container, and the Enabled bindings then
        /// follow.
        /// </summary>
        public void SetValues(CloseValueMode closeValueMode, [CanBeNull] ts_DataZeitkonten account, double? untilValue, bool forwardNegativeOvertime) {
            ForwardNegativeOvertime = forwardNegativeOvertime;
            // The account is assigned for every mode, so a stored account stays preselected even
            // when the dialog opens in PayOut or Default mode.
            cboAccount.EditValue = account;

            switch (closeValueMode) {
                case CloseValueMode.Default:
                    rbTransferAll.Checked = true;
                    break;
                case CloseValueMode.PayOut:
                    rbPayOut.Checked = true;
                    // untilValue must be non-null for PayOut; .Value throws
                    // InvalidOperationException on null. Values above the control's Maximum of
                    // 10000 or below its Minimum make the Value setter throw
                    // ArgumentOutOfRangeException.
                    nudPayOutOvertime.Value = Convert.ToDecimal(untilValue.Value);
                    break;
                case CloseValueMode.OtherAccount:
                    rbOtherAccount.Checked = true;
                    // The same non-null and range rules apply here as in the PayOut branch.
                    nudTransferFrom.Value = Convert.ToDecimal(untilValue.Value);
                    break;
                default:
                    // An unknown mode throws only after the checkbox and account have already been
                    // applied.
                    throw new ArgumentOutOfRangeException("closeValueMode");
            }
        }

        /// <summary>
        /// Checks OtherAccount before PayOut; with exactly one radio checked the order does not
        /// change the result.
        /// </summary>
        public CloseValueMode CloseValueMode {
            get {
                if (rbOtherAccount.Checked)
                    return CloseValueMode.OtherAccount;
                if (rbPayOut.Checked)
                    return CloseValueMode.PayOut;

                return CloseValueMode.Default;
            }
        }

        public bool ForwardNegativeOvertime {
            get { return chkForwardNegativeOvertime.Checked; }
            set { chkForwardNegativeOvertime.Checked = value; }
        }

        /// <summary>
        /// Returns null while nothing is selected. Any EditValue that is not a ts_DataZeitkonten
        /// makes the cast throw InvalidCastException.
        /// </summary>
        [CanBeNull]
        public ts_DataZeitkonten OtherAccount {
            get {
                return (ts_DataZeitkonten)cboAccount.EditValue;
            }
        }

        /// <summary>
        /// Escape also ends up here, because btnCancel is the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }


        private void btnOK_Click(object sender, EventArgs e) {
            // OK is refused while "other account" is chosen without an account; focus moves to the
            // lookup and the dialog stays open, so OtherAccount is non-null whenever OK returns
            // OtherAccount mode.
            if (OtherAccount == null && CloseValueMode == CloseValueMode.OtherAccount) {
                cboAccount.Select();
                return;
            }
            // btnOK has no DialogResult of its own, so this line is the only place the dialog
            // returns OK. Enter reaches it through AcceptButton and passes the same account check.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Releases the components container only on an explicit dispose; the child controls are
        /// disposed by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Texts, positions and sizes come from the form's resource file
        /// through ApplyResources. Both numeric boxes take two decimal places and a Maximum of
        /// 10000, which sets the limits of the values SetValues accepts.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrowardOrPayOutDialog));
            pnlHeader = new Panel();
            lblHeadDivider = new LabelWithDivider();
            lblDescription = new Label();
            lblCaption = new Label();
            pbIcon = new PictureBox();
            pnlFooter = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            lblFootDivider = new LabelWithDivider();
            nudPayOutOvertime = new NumericUpDown();
            chkForwardNegativeOvertime = new CheckBox();
            rbPayOut = new RadioButton();
            rbOtherAccount = new RadioButton();
            rbTransferAll = new RadioButton();
            label1 = new Label();
            label2 = new Label();
            nudTransferFrom = new NumericUpDown();
            cboAccount = new LookUpEdit();
            lblAccount = new Label();
            pnlHeader.SuspendLayout();
            ((ISupportInitialize)(pbIcon)).BeginInit();
            pnlFooter.SuspendLayout();
            ((ISupportInitialize)(nudPayOutOvertime)).BeginInit();
            ((ISupportInitialize)(nudTransferFrom)).BeginInit();
            ((ISupportInitialize)(cboAccount.Properties)).BeginInit();
            SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = System.Drawing.Color.White;
            pnlHeader.Controls.Add(lblHeadDivider);
            pnlHeader.Controls.Add(lblDescription);
            pnlHeader.Controls.Add(lblCaption);
            pnlHeader.Controls.Add(pbIcon);
            resources.ApplyResources(pnlHeader, "pnlHeader");
            pnlHeader.Name = "pnlHeader";
            // 
            // lblHeadDivider
            // 
            resources.ApplyResources(lblHeadDivider, "lblHeadDivider");
            lblHeadDivider.Name = "lblHeadDivider";
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            // 
            // lblCaption
            // 
            resources.ApplyResources(lblCaption, "lblCaption");
            lblCaption.Name = "lblCaption";
            // 
            // pbIcon
            // 
            resources.ApplyResources(pbIcon, "pbIcon");
            pbIcon.Name = "pbIcon";
            pbIcon.TabStop = false;
            // 
            // pnlFooter
            // 
            pnlFooter.Controls.Add(btnOK);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(lblFootDivider);
            resources.ApplyResources(pnlFooter, "pnlFooter");
            pnlFooter.Name = "pnlFooter";
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // lblFootDivider
            // 
            resources.ApplyResources(lblFootDivider, "lblFootDivider");
            lblFootDivider.Name = "lblFootDivider";
            // 
            // nudPayOutOvertime
            // 
            nudPayOutOvertime.DecimalPlaces = 2;
            resources.ApplyResources(nudPayOutOvertime, "nudPayOutOvertime");
            nudPayOutOvertime.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            nudPayOutOvertime.Name = "nudPayOutOvertime";
            // 
            // chkForwardNegativeOvertime
            // 
            resources.ApplyResources(chkForwardNegativeOvertime, "chkForwardNegativeOvertime");
            chkForwardNegativeOvertime.Name = "chkForwardNegativeOvertime";
            chkForwardNegativeOvertime.UseVisualStyleBackColor = true;
            // 
            // rbPayOut
            // 
            resources.ApplyResources(rbPayOut, "rbPayOut");
            rbPayOut.Name = "rbPayOut";
            rbPayOut.TabStop = true;
            rbPayOut.UseVisualStyleBackColor = true;
            // 
            // rbOtherAccount
            // 
            resources.ApplyResources(rbOtherAccount, "rbOtherAccount");
            rbOtherAccount.Name = "rbOtherAccount";
            rbOtherAccount.TabStop = true;
            rbOtherAccount.UseVisualStyleBackColor = true;
            // 
            // rbTransferAll
            // 
            resources.ApplyResources(rbTransferAll, "rbTransferAll");
            rbTransferAll.Name = "rbTransferAll";
            rbTransferAll.TabStop = true;
            rbTransferAll.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // nudTransferFrom
            // 
            nudTransferFrom.DecimalPlaces = 2;
            resources.ApplyResources(nudTransferFrom, "nudTransferFrom");
            nudTransferFrom.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            nudTransferFrom.Name = "nudTransferFrom";
            // 
            // cboAccount
            // 
            resources.ApplyResources(cboAccount, "cboAccount");
            cboAccount.Name = "cboAccount";
            cboAccount.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)(resources.GetObject("cboAccount.Properties.Buttons")))});
            // 
            // lblAccount
            // 
            resources.ApplyResources(lblAccount, "lblAccount");
            lblAccount.Name = "lblAccount";
            // 
            // FrowardOrPayOutDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(lblAccount);
            Controls.Add(cboAccount);
            Controls.Add(label2);
            Controls.Add(nudTransferFrom);
            Controls.Add(label1);
            Controls.Add(rbTransferAll);
            Controls.Add(rbOtherAccount);
            Controls.Add(rbPayOut);
            Controls.Add(chkForwardNegativeOvertime);
            Controls.Add(nudPayOutOvertime);
            Controls.Add(pnlFooter);
            Controls.Add(pnlHeader);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrowardOrPayOutDialog";
            ShowIcon = false;
            pnlHeader.ResumeLayout(false);
            ((ISupportInitialize)(pbIcon)).EndInit();
            pnlFooter.ResumeLayout(false);
            ((ISupportInitialize)(nudPayOutOvertime)).EndInit();
            ((ISupportInitialize)(nudTransferFrom)).EndInit();
            ((ISupportInitialize)(cboAccount.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
