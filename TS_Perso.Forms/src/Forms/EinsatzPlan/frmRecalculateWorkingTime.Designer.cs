namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    partial class frmRecalculateWorkingTime
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecalculateWorkingTime));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.chkFilterByDepartment = new System.Windows.Forms.CheckBox();
            this.chkFilterByContractType = new System.Windows.Forms.CheckBox();
            this.chkFilterByTariff = new System.Windows.Forms.CheckBox();
            this.cboTariffs = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.cboContractTypes = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.cboDepartments = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.periodPicker = new Jalbeno.Framework.Forms.Controls.PeriodPicker();
            this.pnlHeader.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblHeadDivider);
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblCaption);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeadDivider
            // 
            resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
            this.lblHeadDivider.Name = "lblHeadDivider";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.lblFootDivider);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblFootDivider
            // 
            resources.ApplyResources(this.lblFootDivider, "lblFootDivider");
            this.lblFootDivider.Name = "lblFootDivider";
            // 
            // lblPeriod
            // 
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";
            // 
            // chkFilterByDepartment
            // 
            resources.ApplyResources(this.chkFilterByDepartment, "chkFilterByDepartment");
            this.chkFilterByDepartment.Name = "chkFilterByDepartment";
            this.chkFilterByDepartment.UseVisualStyleBackColor = true;
            // 
            // chkFilterByContractType
            // 
            resources.ApplyResources(this.chkFilterByContractType, "chkFilterByContractType");
            this.chkFilterByContractType.Name = "chkFilterByContractType";
            this.chkFilterByContractType.UseVisualStyleBackColor = true;
            // 
            // chkFilterByTariff
            // 
            resources.ApplyResources(this.chkFilterByTariff, "chkFilterByTariff");
            this.chkFilterByTariff.Name = "chkFilterByTariff";
            this.chkFilterByTariff.UseVisualStyleBackColor = true;
            // 
            // cboTariffs
            // 
            this.cboTariffs.AllowNull = false;
            this.cboTariffs.AutoComplete = false;
            this.cboTariffs.AutoDropdown = false;
            this.cboTariffs.BackColorEven = System.Drawing.Color.White;
            this.cboTariffs.BackColorOdd = System.Drawing.Color.White;
            this.cboTariffs.ColumnNames = "DisplayValue";
            this.cboTariffs.ColumnWidthDefault = 75;
            this.cboTariffs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboTariffs.ExtendLastColumn = false;
            this.cboTariffs.FormattingEnabled = true;
            this.cboTariffs.LinkedColumnIndex = 0;
            this.cboTariffs.LinkedTextBox = null;
            resources.ApplyResources(this.cboTariffs, "cboTariffs");
            this.cboTariffs.Name = "cboTariffs";
            this.cboTariffs.NoAutoCompleteEvent = false;
            // 
            // cboContractTypes
            // 
            this.cboContractTypes.AllowNull = false;
            this.cboContractTypes.AutoComplete = false;
            this.cboContractTypes.AutoDropdown = false;
            this.cboContractTypes.BackColorEven = System.Drawing.Color.White;
            this.cboContractTypes.BackColorOdd = System.Drawing.Color.White;
            this.cboContractTypes.ColumnNames = "DisplayValue";
            this.cboContractTypes.ColumnWidthDefault = 75;
            this.cboContractTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboContractTypes.ExtendLastColumn = false;
            this.cboContractTypes.FormattingEnabled = true;
            this.cboContractTypes.LinkedColumnIndex = 0;
            this.cboContractTypes.LinkedTextBox = null;
            resources.ApplyResources(this.cboContractTypes, "cboContractTypes");
            this.cboContractTypes.Name = "cboContractTypes";
            this.cboContractTypes.NoAutoCompleteEvent = false;
            // 
            // cboDepartments
            // 
            this.cboDepartments.AllowNull = false;
            this.cboDepartments.AutoComplete = false;
            this.cboDepartments.AutoDropdown = false;
            this.cboDepartments.BackColorEven = System.Drawing.Color.White;
            this.cboDepartments.BackColorOdd = System.Drawing.Color.White;
            this.cboDepartments.ColumnNames = "DisplayValue";
            this.cboDepartments.ColumnWidthDefault = 75;
            this.cboDepartments.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboDepartments.ExtendLastColumn = false;
            this.cboDepartments.FormattingEnabled = true;
            this.cboDepartments.LinkedColumnIndex = 0;
            this.cboDepartments.LinkedTextBox = null;
            resources.ApplyResources(this.cboDepartments, "cboDepartments");
            this.cboDepartments.Name = "cboDepartments";
            this.cboDepartments.NoAutoCompleteEvent = false;
            // 
            // periodPicker
            // 
            this.periodPicker.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.periodPicker, "periodPicker");
            this.periodPicker.Name = "periodPicker";
            this.periodPicker.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.periodPicker.Periods = null;
            // 
            // frmRecalculateWorkingTime
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.periodPicker);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.chkFilterByTariff);
            this.Controls.Add(this.chkFilterByContractType);
            this.Controls.Add(this.chkFilterByDepartment);
            this.Controls.Add(this.cboTariffs);
            this.Controls.Add(this.cboContractTypes);
            this.Controls.Add(this.cboDepartments);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecalculateWorkingTime";
            this.ShowIcon = false;
            this.pnlHeader.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.LabelWithDivider lblHeadDivider;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.LabelWithDivider lblFootDivider;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private Jalbeno.Framework.Forms.Controls.PeriodPicker periodPicker;
        private System.Windows.Forms.Label lblPeriod;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboDepartments;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboContractTypes;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboTariffs;
        private System.Windows.Forms.CheckBox chkFilterByDepartment;
        private System.Windows.Forms.CheckBox chkFilterByContractType;
        private System.Windows.Forms.CheckBox chkFilterByTariff;
    }
}
