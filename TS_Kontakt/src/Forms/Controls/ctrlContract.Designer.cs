namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class ctrlContract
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlContract));
            this.tsList = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ctrlVertragsListe1 = new Jalbeno.Kontakt.Vertraege.ctrlVertragsListe();
            this.ctrlPersonConfidentialData1 = new ctrlPersonConfidentialData();
            this.btnPrintContractlist = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPrintListOrDocuments = new System.Windows.Forms.ToolStripSplitButton();
            this.tsList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsList
            // 
            this.tsList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnDelete,
            this.btnPrintContractlist,
            this.tsbtnPrintListOrDocuments});
            resources.ApplyResources(this.tsList, "tsList");
            this.tsList.Name = "tsList";
            this.tsList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ctrlVertragsListe1);
            this.splitContainer1.Panel1.Controls.Add(this.tsList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ctrlPersonConfidentialData1);
            // 
            // ctrlVertragsliste1
            // 
            this.ctrlVertragsListe1.Caption = "Vertragsliste";
            resources.ApplyResources(this.ctrlVertragsListe1, "ctrlVertragsListe1");
            this.ctrlVertragsListe1.Name = "ctrlVertragsListe1";
            this.ctrlVertragsListe1.ShowErrors = false;
            this.ctrlVertragsListe1.Vertraege = null;
            // 
            // ctrlPersonConfidentialData1
            // 
            resources.ApplyResources(this.ctrlPersonConfidentialData1, "ctrlPersonConfidentialData1");
            this.ctrlPersonConfidentialData1.Name = "ctrlPersonConfidentialData1";
            this.ctrlPersonConfidentialData1.ParentContainer = null;
            this.ctrlPersonConfidentialData1.Person = null;
            // 
            // btnPrintContractlist
            // 
            resources.ApplyResources(this.btnPrintContractlist, "btnPrintContractlist");
            this.btnPrintContractlist.Name = "btnPrintContractlist";
            this.btnPrintContractlist.Click += new System.EventHandler(this.btnPrintContractlist_Click);
            // 
            // tsbtnPrintListOrDocuments
            // 
            resources.ApplyResources(this.tsbtnPrintListOrDocuments, "tsbtnPrintListOrDocuments");
            this.tsbtnPrintListOrDocuments.Name = "tsbtnPrintListOrDocuments";
            this.tsbtnPrintListOrDocuments.ButtonClick += new System.EventHandler(this.btnPrintContractlist_Click);
            // 
            // ctrlContract
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ctrlContract";
            this.Load += new System.EventHandler(this.ctrlContract_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ctrlContract_HelpRequested);
            this.tsList.ResumeLayout(false);
            this.tsList.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Vertraege.ctrlVertragsListe ctrlVertragsListe1;
        private System.Windows.Forms.ToolStrip tsList;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private ctrlPersonConfidentialData ctrlPersonConfidentialData1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripButton btnPrintContractlist;
        private System.Windows.Forms.ToolStripSplitButton tsbtnPrintListOrDocuments;
    }
}
