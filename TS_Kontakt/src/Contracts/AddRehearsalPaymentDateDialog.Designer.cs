using System;

namespace Jalbeno.Kontakt.Contracts
{
    partial class AddRehearsalPaymentDateDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddRehearsalPaymentDateDialog));
            this.dtpDateStart = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.lblDateStart = new System.Windows.Forms.Label();
            this.dtpDateEnd = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.lblDateEnd = new System.Windows.Forms.Label();
            this.chkIsCostingDate = new System.Windows.Forms.CheckBox();
            this.txtMaturityDescription = new System.Windows.Forms.TextBox();
            this.txtMaturityAmount = new System.Windows.Forms.TextBox();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.chkIsMaturity = new System.Windows.Forms.CheckBox();
            this.lblMaturityDescription = new System.Windows.Forms.Label();
            this.lblMaturityValue = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.lblAnzahl = new System.Windows.Forms.Label();
            this.lblPaymentDate = new System.Windows.Forms.Label();
            this.rgTermin = new DevExpress.XtraEditors.RadioGroup();
            this.rbtnBegin = new System.Windows.Forms.RadioButton();
            this.rbtnEnd = new System.Windows.Forms.RadioButton();
            this.rbtnFree = new System.Windows.Forms.RadioButton();
            this.lblTermin = new System.Windows.Forms.Label();
            this.chkMonth30 = new System.Windows.Forms.CheckBox();
            this.nudDayPicker = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.rgTermin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDayPicker)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpDateStart
            // 
            this.dtpDateStart.AllowNullValue = true;
            resources.ApplyResources(this.dtpDateStart, "dtpDateStart");
            this.dtpDateStart.Name = "dtpDateStart";
            this.dtpDateStart.Value = null;
            this.dtpDateStart.ValueHasChanged += new System.EventHandler(this.dtpDateStart_ValueHasChanged);
            // 
            // lblDateStart
            // 
            resources.ApplyResources(this.lblDateStart, "lblDateStart");
            this.lblDateStart.Name = "lblDateStart";
            // 
            // dtpDateEnd
            // 
            this.dtpDateEnd.AllowNullValue = true;
            resources.ApplyResources(this.dtpDateEnd, "dtpDateEnd");
            this.dtpDateEnd.Name = "dtpDateEnd";
            this.dtpDateEnd.Value = null;
            this.dtpDateEnd.ValueHasChanged += new System.EventHandler(this.dtpDateEnd_ValueHasChanged);
            // 
            // lblDateEnd
            // 
            resources.ApplyResources(this.lblDateEnd, "lblDateEnd");
            this.lblDateEnd.Name = "lblDateEnd";
            // 
            // chkIsCostingDate
            // 
            resources.ApplyResources(this.chkIsCostingDate, "chkIsCostingDate");
            this.chkIsCostingDate.Checked = true;
            this.chkIsCostingDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsCostingDate.Name = "chkIsCostingDate";
            this.chkIsCostingDate.UseVisualStyleBackColor = true;
            // 
            // txtMaturityDescription
            // 
            resources.ApplyResources(this.txtMaturityDescription, "txtMaturityDescription");
            this.txtMaturityDescription.Name = "txtMaturityDescription";
            // 
            // txtMaturityAmount
            // 
            resources.ApplyResources(this.txtMaturityAmount, "txtMaturityAmount");
            this.txtMaturityAmount.Name = "txtMaturityAmount";
            // 
            // txtNote
            // 
            resources.ApplyResources(this.txtNote, "txtNote");
            this.txtNote.Name = "txtNote";
            // 
            // chkIsMaturity
            // 
            resources.ApplyResources(this.chkIsMaturity, "chkIsMaturity");
            this.chkIsMaturity.Checked = true;
            this.chkIsMaturity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsMaturity.Name = "chkIsMaturity";
            this.chkIsMaturity.UseVisualStyleBackColor = true;
            // 
            // lblMaturityDescription
            // 
            resources.ApplyResources(this.lblMaturityDescription, "lblMaturityDescription");
            this.lblMaturityDescription.Name = "lblMaturityDescription";
            // 
            // lblMaturityValue
            // 
            resources.ApplyResources(this.lblMaturityValue, "lblMaturityValue");
            this.lblMaturityValue.Name = "lblMaturityValue";
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtDays
            // 
            resources.ApplyResources(this.txtDays, "txtDays");
            this.txtDays.Name = "txtDays";
            // 
            // lblAnzahl
            // 
            resources.ApplyResources(this.lblAnzahl, "lblAnzahl");
            this.lblAnzahl.Name = "lblAnzahl";
            // 
            // lblPaymentDate
            // 
            resources.ApplyResources(this.lblPaymentDate, "lblPaymentDate");
            this.lblPaymentDate.Name = "lblPaymentDate";
            // 
            // rgTermin
            // 
            resources.ApplyResources(this.rgTermin, "rgTermin");
            this.rgTermin.Name = "rgTermin";
            this.rgTermin.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("rgTermin.Properties.Appearance.BackColor")));
            this.rgTermin.Properties.Appearance.Options.UseBackColor = true;
            // 
            // rbtnBegin
            // 
            resources.ApplyResources(this.rbtnBegin, "rbtnBegin");
            this.rbtnBegin.Name = "rbtnBegin";
            this.rbtnBegin.TabStop = true;
            this.rbtnBegin.UseVisualStyleBackColor = true;
            this.rbtnBegin.CheckedChanged += new System.EventHandler(this.rbtnBegin_CheckedChanged);
            // 
            // rbtnEnd
            // 
            resources.ApplyResources(this.rbtnEnd, "rbtnEnd");
            this.rbtnEnd.Checked = true;
            this.rbtnEnd.Name = "rbtnEnd";
            this.rbtnEnd.TabStop = true;
            this.rbtnEnd.UseVisualStyleBackColor = true;
            this.rbtnEnd.CheckedChanged += new System.EventHandler(this.rbtnEnd_CheckedChanged);
            // 
            // rbtnFree
            // 
            resources.ApplyResources(this.rbtnFree, "rbtnFree");
            this.rbtnFree.Name = "rbtnFree";
            this.rbtnFree.UseVisualStyleBackColor = true;
            this.rbtnFree.CheckedChanged += new System.EventHandler(this.rbtnFree_CheckedChanged);
            // 
            // lblTermin
            // 
            resources.ApplyResources(this.lblTermin, "lblTermin");
            this.lblTermin.Name = "lblTermin";
            // 
            // chkMonth30
            // 
            resources.ApplyResources(this.chkMonth30, "chkMonth30");
            this.chkMonth30.Checked = true;
            this.chkMonth30.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMonth30.Name = "chkMonth30";
            this.chkMonth30.UseVisualStyleBackColor = true;
            this.chkMonth30.CheckedChanged += new System.EventHandler(this.chkMonth30_CheckedChanged);
            // 
            // nudDayPicker
            // 
            resources.ApplyResources(this.nudDayPicker, "nudDayPicker");
            this.nudDayPicker.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudDayPicker.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDayPicker.Name = "nudDayPicker";
            this.nudDayPicker.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudDayPicker.ValueChanged += new System.EventHandler(this.nudDayPicker_ValueChanged);
            // 
            // AddRehearsalPaymentDateDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudDayPicker);
            this.Controls.Add(this.chkMonth30);
            this.Controls.Add(this.lblTermin);
            this.Controls.Add(this.rbtnFree);
            this.Controls.Add(this.rbtnEnd);
            this.Controls.Add(this.rbtnBegin);
            this.Controls.Add(this.rgTermin);
            this.Controls.Add(this.lblPaymentDate);
            this.Controls.Add(this.lblAnzahl);
            this.Controls.Add(this.txtDays);
            this.Controls.Add(this.chkIsCostingDate);
            this.Controls.Add(this.txtMaturityDescription);
            this.Controls.Add(this.txtMaturityAmount);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.chkIsMaturity);
            this.Controls.Add(this.lblMaturityDescription);
            this.Controls.Add(this.lblMaturityValue);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dtpDateEnd);
            this.Controls.Add(this.lblDateEnd);
            this.Controls.Add(this.dtpDateStart);
            this.Controls.Add(this.lblDateStart);
            this.Name = "AddRehearsalPaymentDateDialog";
            ((System.ComponentModel.ISupportInitialize)(this.rgTermin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDayPicker)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Jalbeno.Framework.Forms.NullableDatePicker dtpDateStart;
        private System.Windows.Forms.Label lblDateStart;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpDateEnd;
        private System.Windows.Forms.Label lblDateEnd;
        private System.Windows.Forms.CheckBox chkIsCostingDate;
        private System.Windows.Forms.TextBox txtMaturityDescription;
        private System.Windows.Forms.TextBox txtMaturityAmount;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.CheckBox chkIsMaturity;
        private System.Windows.Forms.Label lblMaturityDescription;
        private System.Windows.Forms.Label lblMaturityValue;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtDays;
        private System.Windows.Forms.Label lblAnzahl;
        private System.Windows.Forms.Label lblPaymentDate;
        private DevExpress.XtraEditors.RadioGroup rgTermin;
        private System.Windows.Forms.RadioButton rbtnBegin;
        private System.Windows.Forms.RadioButton rbtnEnd;
        private System.Windows.Forms.RadioButton rbtnFree;
        private System.Windows.Forms.Label lblTermin;
        private System.Windows.Forms.CheckBox chkMonth30;
        private System.Windows.Forms.NumericUpDown nudDayPicker;
    }
}
