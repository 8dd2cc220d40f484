namespace Jalbeno.Kontakt.Vertraege.Pages
{
    partial class DocumentsPage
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentsPage));
            this.fgConfirmations = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnNewDocument = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnEditDocument = new System.Windows.Forms.ToolStripButton();
            this.btnPrintDocument = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteDocument = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiShowAvailableDocumentFields = new System.Windows.Forms.ToolStripMenuItem();
            this.chkHirachical = new System.Windows.Forms.ToolStripButton();
            this.cboTemplate = new DevExpress.XtraEditors.LookUpEdit();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.bsContract = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.fgConfirmations)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
            this.SuspendLayout();
            // 
            // fgConfirmations
            // 
            resources.ApplyResources(this.fgConfirmations, "fgConfirmations");
            this.fgConfirmations.AutoGenerateColumns = false;
            this.fgConfirmations.ExtendLastCol = true;
            this.fgConfirmations.Name = "fgConfirmations";
            this.fgConfirmations.Rows.Count = 1;
            this.fgConfirmations.Rows.DefaultSize = 17;
            this.fgConfirmations.Click += new System.EventHandler(this.fgConfirmations_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewDocument,
            this.btnEditDocument,
            this.btnPrintDocument,
            this.btnDeleteDocument,
            this.btnHelp,
            this.chkHirachical});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ShowItemToolTips = false;
            // 
            // btnNewDocument
            // 
            resources.ApplyResources(this.btnNewDocument, "btnNewDocument");
            this.btnNewDocument.Name = "btnNewDocument";
            // 
            // btnEditDocument
            // 
            resources.ApplyResources(this.btnEditDocument, "btnEditDocument");
            this.btnEditDocument.Name = "btnEditDocument";
            this.btnEditDocument.Click += new System.EventHandler(this.btnEditConfirmation_Click);
            // 
            // btnPrintDocument
            // 
            resources.ApplyResources(this.btnPrintDocument, "btnPrintDocument");
            this.btnPrintDocument.Name = "btnPrintDocument";
            this.btnPrintDocument.Click += new System.EventHandler(this.btnPrintConfirmation_Click);
            // 
            // btnDeleteDocument
            // 
            this.btnDeleteDocument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDeleteDocument, "btnDeleteDocument");
            this.btnDeleteDocument.Name = "btnDeleteDocument";
            this.btnDeleteDocument.Click += new System.EventHandler(this.btnDeleteConfirmation_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShowAvailableDocumentFields});
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // tsmiShowAvailableDocumentFields
            // 
            this.tsmiShowAvailableDocumentFields.Name = "tsmiShowAvailableDocumentFields";
            resources.ApplyResources(this.tsmiShowAvailableDocumentFields, "tsmiShowAvailableDocumentFields");
            // 
            // chkHirachical
            // 
            this.chkHirachical.CheckOnClick = true;
            this.chkHirachical.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.chkHirachical, "chkHirachical");
            this.chkHirachical.Name = "chkHirachical";
            this.chkHirachical.Click += new System.EventHandler(this.chkHirachical_CheckedChanged);
            // 
            // cboTemplate
            // 
            resources.ApplyResources(this.cboTemplate, "cboTemplate");
            this.cboTemplate.Name = "cboTemplate";
            this.cboTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboTemplate.Properties.Buttons"))))});
            // 
            // lblTemplate
            // 
            resources.ApplyResources(this.lblTemplate, "lblTemplate");
            this.lblTemplate.Name = "lblTemplate";
            // 
            // DocumentsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.cboTemplate);
            this.Controls.Add(this.fgConfirmations);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DocumentsPage";
            ((System.ComponentModel.ISupportInitialize)(this.fgConfirmations)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid fgConfirmations;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton btnNewDocument;
        private System.Windows.Forms.ToolStripButton btnEditDocument;
        private System.Windows.Forms.ToolStripButton btnDeleteDocument;
        private System.Windows.Forms.ToolStripButton btnPrintDocument;
        private System.Windows.Forms.ToolStripDropDownButton btnHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowAvailableDocumentFields;
        private System.Windows.Forms.ToolStripButton chkHirachical;
        private DevExpress.XtraEditors.LookUpEdit cboTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.BindingSource bsContract;
    }
}
