namespace Jalbeno.Export.Forms
{
    partial class frmEditExport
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditExport));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tcExportSettings = new System.Windows.Forms.TabControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRenameExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpgradeExport = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTools = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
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
            // tcExportSettings
            // 
            resources.ApplyResources(this.tcExportSettings, "tcExportSettings");
            this.tcExportSettings.Name = "tcExportSettings";
            this.tcExportSettings.SelectedIndex = 0;
            this.tcExportSettings.SelectedIndexChanged += new System.EventHandler(this.tcExportSettings_SelectedIndexChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRenameExport,
            this.tsmiUpgradeExport});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // tsmiRenameExport
            // 
            this.tsmiRenameExport.Name = "tsmiRenameExport";
            resources.ApplyResources(this.tsmiRenameExport, "tsmiRenameExport");
            this.tsmiRenameExport.Click += new System.EventHandler(this.tsmiRenameExport_Click);
            // 
            // tsmiUpgradeExport
            // 
            this.tsmiUpgradeExport.Name = "tsmiUpgradeExport";
            resources.ApplyResources(this.tsmiUpgradeExport, "tsmiUpgradeExport");
            this.tsmiUpgradeExport.Click += new System.EventHandler(this.tsmiUpgradeExport_Click);
            // 
            // btnTools
            // 
            resources.ApplyResources(this.btnTools, "btnTools");
            this.btnTools.Name = "btnTools";
            this.btnTools.UseVisualStyleBackColor = true;
            this.btnTools.Click += new System.EventHandler(this.btnTools_Click);
            // 
            // frmEditExport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTools);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tcExportSettings);
            this.Name = "frmEditExport";
            this.Load += new System.EventHandler(this.frmEditExport_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tcExportSettings;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiRenameExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiUpgradeExport;
        private System.Windows.Forms.Button btnTools;
    }
}
