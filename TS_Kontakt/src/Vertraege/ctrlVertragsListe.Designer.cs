namespace Jalbeno.Kontakt.Vertraege
{
    partial class ctrlVertragsListe
    {
        private System.ComponentModel.IContainer components;
        private Jalbeno.Framework.Forms.FlexGridEx fgVertraege;
        private System.Windows.Forms.ToolStrip tsMainbar;
        private System.Windows.Forms.ContextMenuStrip mnuHeader;
        private System.Windows.Forms.ContextMenuStrip mnuContractActions;
        private System.Windows.Forms.ToolStripLabel lblCaption;
        private System.Windows.Forms.BindingSource bsContracts;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteContract;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenContract;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnPrintList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlVertragsListe));
            this.fgVertraege = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
            this.bsContracts = new System.Windows.Forms.BindingSource(this.components);
            this.tsMainbar = new System.Windows.Forms.ToolStrip();
            this.lblCaption = new System.Windows.Forms.ToolStripLabel();
            this.mnuHeader = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuContractActions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOpenContract = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteContract = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnPrintList = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.fgVertraege)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContracts)).BeginInit();
            this.tsMainbar.SuspendLayout();
            this.mnuContractActions.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fgVertraege
            // 
            this.fgVertraege.AllowEditing = false;
            resources.ApplyResources(this.fgVertraege, "fgVertraege");
            this.fgVertraege.DataSource = this.bsContracts;
            this.fgVertraege.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.fgVertraege.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.fgVertraege.Name = "fgVertraege";
            this.fgVertraege.ParentGrid = null;
            this.fgVertraege.Rows.Count = 1;
            this.fgVertraege.Rows.DefaultSize = 17;
            this.fgVertraege.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.fgVertraege.StyleInfo = resources.GetString("fgVertraege.StyleInfo");
            this.fgVertraege.UpdateAllSelected = false;
            this.fgVertraege.UseExtendedMultiSelection = true;
            this.fgVertraege.BeforeMouseDown += new C1.Win.C1FlexGrid.BeforeMouseDownEventHandler(this.fgVertraege_BeforeMouseDown);
            this.fgVertraege.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.fgVertraege_BeforeSort);
            this.fgVertraege.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.fgVertraege_GetUnboundValue);
            this.fgVertraege.GetCellErrorInfo += new C1.Win.C1FlexGrid.GetErrorInfoEventHandler(this.fgVertraege_GetCellErrorInfo);
            this.fgVertraege.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fgVertraege_KeyDown);
            this.fgVertraege.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fgVertraege_KeyPress);
            this.fgVertraege.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fgVertraege_MouseDoubleClick);
            this.fgVertraege.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fgVertraege_MouseDown);
            // 
            // tsMainbar
            // 
            this.tsMainbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMainbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCaption});
            resources.ApplyResources(this.tsMainbar, "tsMainbar");
            this.tsMainbar.Name = "tsMainbar";
            this.tsMainbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // lblCaption
            // 
            this.lblCaption.Name = "lblCaption";
            resources.ApplyResources(this.lblCaption, "lblCaption");
            // 
            // mnuHeader
            // 
            this.mnuHeader.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mnuHeader, "mnuHeader");
            // 
            // mnuContractActions
            // 
            this.mnuContractActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenContract,
            this.mnuDeleteContract});
            this.mnuContractActions.Name = "contextMenuStrip2";
            resources.ApplyResources(this.mnuContractActions, "mnuContractActions");
            // 
            // mnuOpenContract
            // 
            this.mnuOpenContract.Name = "mnuOpenContract";
            resources.ApplyResources(this.mnuOpenContract, "mnuOpenContract");
            this.mnuOpenContract.Click += new System.EventHandler(this.mnuOpenContract_Click);
            // 
            // mnuDeleteContract
            // 
            this.mnuDeleteContract.Name = "mnuDeleteContract";
            resources.ApplyResources(this.mnuDeleteContract, "mnuDeleteContract");
            this.mnuDeleteContract.Click += new System.EventHandler(this.mnuDeleteContract_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnPrintList});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbtnPrintList
            // 
            this.tsbtnPrintList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnPrintList, "tsbtnPrintList");
            this.tsbtnPrintList.Name = "tsbtnPrintList";
            this.tsbtnPrintList.Click += new System.EventHandler(this.tsbtnPrintList_Click);
            // 
            // ctrlVertragsListe
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fgVertraege);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tsMainbar);
            this.Name = "ctrlVertragsListe";
            this.Load += new System.EventHandler(this.ctrlVertragsListe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fgVertraege)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContracts)).EndInit();
            this.tsMainbar.ResumeLayout(false);
            this.tsMainbar.PerformLayout();
            this.mnuContractActions.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
