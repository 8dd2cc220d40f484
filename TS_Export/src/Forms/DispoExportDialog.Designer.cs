namespace Jalbeno.Export.Forms
{
    partial class DispoExportDialog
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DispoExportDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmdNewExport = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.label1 = new System.Windows.Forms.Label();
            this.cboExport = new System.Windows.Forms.ComboBox();
            this.bsExports = new System.Windows.Forms.BindingSource();
            this.cmdEditExport = new System.Windows.Forms.Button();
            this.cmdDeleteExport = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bsExports)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmdNewExport
            // 
            resources.ApplyResources(this.cmdNewExport, "cmdNewExport");
            this.cmdNewExport.Name = "cmdNewExport";
            this.toolTip.SetToolTip(this.cmdNewExport, resources.GetString("cmdNewExport.ToolTip"));
            this.cmdNewExport.UseVisualStyleBackColor = true;
            this.cmdNewExport.Click += new System.EventHandler(this.cmdNewExport_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboExport
            // 
            this.cboExport.DataSource = this.bsExports;
            this.cboExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExport.FormattingEnabled = true;
            resources.ApplyResources(this.cboExport, "cboExport");
            this.cboExport.Name = "cboExport";
            this.cboExport.SelectedValueChanged += new System.EventHandler(this.cboExport_SelectedValueChanged);
            // 
            // cmdEditExport
            // 
            resources.ApplyResources(this.cmdEditExport, "cmdEditExport");
            this.cmdEditExport.Name = "cmdEditExport";
            this.toolTip.SetToolTip(this.cmdEditExport, resources.GetString("cmdEditExport.ToolTip"));
            this.cmdEditExport.UseVisualStyleBackColor = true;
            this.cmdEditExport.Click += new System.EventHandler(this.cmdEditExport_Click);
            // 
            // cmdDeleteExport
            // 
            resources.ApplyResources(this.cmdDeleteExport, "cmdDeleteExport");
            this.cmdDeleteExport.Name = "cmdDeleteExport";
            this.toolTip.SetToolTip(this.cmdDeleteExport, resources.GetString("cmdDeleteExport.ToolTip"));
            this.cmdDeleteExport.UseVisualStyleBackColor = true;
            this.cmdDeleteExport.Click += new System.EventHandler(this.cmdDeleteExport_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtInfo
            // 
            resources.ApplyResources(this.txtInfo, "txtInfo");
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            // 
            // DispoExportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdDeleteExport);
            this.Controls.Add(this.cmdEditExport);
            this.Controls.Add(this.cboExport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdNewExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DispoExportDialog";
            ((System.ComponentModel.ISupportInitialize)(this.bsExports)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button cmdNewExport;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboExport;
        private System.Windows.Forms.Button cmdEditExport;
        private System.Windows.Forms.Button cmdDeleteExport;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.BindingSource bsExports;
    }
}
