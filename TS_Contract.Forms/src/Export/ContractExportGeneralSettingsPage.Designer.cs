namespace Jalbeno.Contract.Forms.Export
{
    partial class ContractExportGeneralSettingsPage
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractExportGeneralSettingsPage));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.cboNewStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lblExportstatus = new System.Windows.Forms.Label();
            this.lblExportPath = new System.Windows.Forms.Label();
            this.bsProfile = new System.Windows.Forms.BindingSource(this.components);
            this.cboContractStatus = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lblAfterExportstatus = new System.Windows.Forms.CheckBox();
            this.txtPath = new Jalbeno.Framework.Forms.FolderTextBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.ndpStart = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.ndpEnd = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cboNewStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cboNewStatus
            // 
            resources.ApplyResources(this.cboNewStatus, "cboNewStatus");
            this.cboNewStatus.Name = "cboNewStatus";
            this.cboNewStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboNewStatus.Properties.Buttons"))))});
            // 
            // lblExportstatus
            // 
            resources.ApplyResources(this.lblExportstatus, "lblExportstatus");
            this.lblExportstatus.Name = "lblExportstatus";
            // 
            // lblExportPath
            // 
            resources.ApplyResources(this.lblExportPath, "lblExportPath");
            this.lblExportPath.Name = "lblExportPath";
            // 
            // cboContractStatus
            // 
            resources.ApplyResources(this.cboContractStatus, "cboContractStatus");
            this.cboContractStatus.Name = "cboContractStatus";
            this.cboContractStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("checkedComboBoxEdit1.Properties.Buttons"))))});
            // 
            // lblAfterExportstatus
            // 
            resources.ApplyResources(this.lblAfterExportstatus, "lblAfterExportstatus");
            this.lblAfterExportstatus.Name = "lblAfterExportstatus";
            this.lblAfterExportstatus.UseVisualStyleBackColor = true;
            // 
            // txtPath
            // 
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.Name = "txtPath";
            this.txtPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("txtPath.Properties.Buttons"))), resources.GetString("txtPath.Properties.Buttons1"), ((int)(resources.GetObject("txtPath.Properties.Buttons2"))), ((bool)(resources.GetObject("txtPath.Properties.Buttons3"))), ((bool)(resources.GetObject("txtPath.Properties.Buttons4"))), ((bool)(resources.GetObject("txtPath.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("txtPath.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("txtPath.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("txtPath.Properties.Buttons8"), ((object)(resources.GetObject("txtPath.Properties.Buttons9"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("txtPath.Properties.Buttons10"))), ((bool)(resources.GetObject("txtPath.Properties.Buttons11"))))});
            // 
            // lblPeriod
            // 
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";
            // 
            // ndpStart
            // 
            this.ndpStart.AllowNullValue = true;
            resources.ApplyResources(this.ndpStart, "ndpStart");
            this.ndpStart.Name = "ndpStart";
            this.ndpStart.Value = null;
            // 
            // ndpEnd
            // 
            this.ndpEnd.AllowNullValue = true;
            resources.ApplyResources(this.ndpEnd, "ndpEnd");
            this.ndpEnd.Name = "ndpEnd";
            this.ndpEnd.Value = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ContractExportGeneralSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ndpEnd);
            this.Controls.Add(this.ndpStart);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.lblAfterExportstatus);
            this.Controls.Add(this.cboContractStatus);
            this.Controls.Add(this.cboNewStatus);
            this.Controls.Add(this.lblExportstatus);
            this.Controls.Add(this.lblExportPath);
            this.Controls.Add(this.txtPath);
            this.Name = "ContractExportGeneralSettingsPage";
            ((System.ComponentModel.ISupportInitialize)(this.cboNewStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit cboNewStatus;
        private System.Windows.Forms.Label lblExportstatus;
        private System.Windows.Forms.Label lblExportPath;
        private Jalbeno.Framework.Forms.FolderTextBox txtPath;
        private System.Windows.Forms.BindingSource bsProfile;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cboContractStatus;
        private System.Windows.Forms.CheckBox lblAfterExportstatus;
        private System.Windows.Forms.Label lblPeriod;
        private Jalbeno.Framework.Forms.NullableDatePicker ndpStart;
        private Jalbeno.Framework.Forms.NullableDatePicker ndpEnd;
        private System.Windows.Forms.Label label1;
    }
}
