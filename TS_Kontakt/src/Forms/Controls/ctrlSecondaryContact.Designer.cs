namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class ctrlSecondaryContact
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlSecondaryContact));
            this.tsList = new System.Windows.Forms.ToolStrip();
            this.lblCaption = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNew = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnOpen = new System.Windows.Forms.ToolStripDropDownButton();
            this.chkShowCustomers = new System.Windows.Forms.ToolStripButton();
            this.fgKontake = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.cMnuZuordnung = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnOpenDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.sToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpenInCurrentWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpenInNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdAddCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdAddCustomer = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdAddPartner = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdAddStage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiZuordnungDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tipZuordnung = new System.Windows.Forms.ToolTip(this.components);
            this.tsList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgKontake)).BeginInit();
            this.cMnuZuordnung.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsList
            // 
            this.tsList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCaption,
            this.toolStripSeparator1,
            this.btnNew,
            this.btnOpen,
            this.chkShowCustomers});
            resources.ApplyResources(this.tsList, "tsList");
            this.tsList.Name = "tsList";
            this.tsList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            // 
            // chkShowCustomers
            // 
            this.chkShowCustomers.CheckOnClick = true;
            this.chkShowCustomers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.chkShowCustomers, "chkShowCustomers");
            this.chkShowCustomers.Name = "chkShowCustomers";
            this.chkShowCustomers.Click += new System.EventHandler(this.tsmiZuordnungShowAll_Click);
            // 
            // fgKontake
            // 
            this.fgKontake.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            resources.ApplyResources(this.fgKontake, "fgKontake");
            this.fgKontake.Name = "fgKontake";
            this.fgKontake.Rows.Count = 0;
            this.fgKontake.Rows.DefaultSize = 17;
            this.fgKontake.Rows.Fixed = 0;
            this.fgKontake.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgKontake_MouseEnterCell);
            this.fgKontake.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgKontake_AfterRowColChange);
            this.fgKontake.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgKontake_BeforeEdit);
            this.fgKontake.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.fgKontake_ValidateEdit);
            this.fgKontake.Click += new System.EventHandler(this.fgKontake_Click);
            this.fgKontake.DoubleClick += new System.EventHandler(this.fgKontake_DoubleClick);
            this.fgKontake.KeyUp += new System.Windows.Forms.KeyEventHandler(this.fgKontake_KeyUp);
            this.fgKontake.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fgKontake_MouseDown);
            this.fgKontake.Resize += new System.EventHandler(this.fgKontake_Resize);
            // 
            // cMnuZuordnung
            // 
            this.cMnuZuordnung.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpenDetails,
            this.sToolStripMenuItem,
            this.btnOpenInCurrentWindow,
            this.btnOpenInNewWindow,
            this.toolStripMenuItem1,
            this.cmdAddCompany,
            this.cmdAddCustomer,
            this.cmdAddPartner,
            this.cmdAddStage,
            this.toolStripMenuItem4,
            this.tsmiZuordnungDel});
            this.cMnuZuordnung.Name = "cMnuZuordnung";
            resources.ApplyResources(this.cMnuZuordnung, "cMnuZuordnung");
            // 
            // btnOpenDetails
            // 
            this.btnOpenDetails.Name = "btnOpenDetails";
            resources.ApplyResources(this.btnOpenDetails, "btnOpenDetails");
            this.btnOpenDetails.Click += new System.EventHandler(this.cmnuZuordnungOpen_Click);
            // 
            // sToolStripMenuItem
            // 
            this.sToolStripMenuItem.Name = "sToolStripMenuItem";
            resources.ApplyResources(this.sToolStripMenuItem, "sToolStripMenuItem");
            // 
            // btnOpenInCurrentWindow
            // 
            this.btnOpenInCurrentWindow.Name = "btnOpenInCurrentWindow";
            resources.ApplyResources(this.btnOpenInCurrentWindow, "btnOpenInCurrentWindow");
            this.btnOpenInCurrentWindow.Click += new System.EventHandler(this.tsmiZuordnungOpenCurrent_Click);
            // 
            // btnOpenInNewWindow
            // 
            this.btnOpenInNewWindow.Name = "btnOpenInNewWindow";
            resources.ApplyResources(this.btnOpenInNewWindow, "btnOpenInNewWindow");
            this.btnOpenInNewWindow.Click += new System.EventHandler(this.tsmiZuordnungOpenNew_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // cmdAddCompany
            // 
            this.cmdAddCompany.Name = "cmdAddCompany";
            resources.ApplyResources(this.cmdAddCompany, "cmdAddCompany");
            this.cmdAddCompany.Click += new System.EventHandler(this.tsmiZuordnungAddFirmaAp_Click);
            // 
            // cmdAddCustomer
            // 
            this.cmdAddCustomer.Name = "cmdAddCustomer";
            resources.ApplyResources(this.cmdAddCustomer, "cmdAddCustomer");
            this.cmdAddCustomer.Click += new System.EventHandler(this.tsmiZuordnungAddAgentSoli_Click);
            // 
            // cmdAddPartner
            // 
            this.cmdAddPartner.Name = "cmdAddPartner";
            resources.ApplyResources(this.cmdAddPartner, "cmdAddPartner");
            this.cmdAddPartner.Click += new System.EventHandler(this.tsmiZuordnungAddPartner_Click);
            // 
            // cmdAddStage
            // 
            this.cmdAddStage.Name = "cmdAddStage";
            resources.ApplyResources(this.cmdAddStage, "cmdAddStage");
            this.cmdAddStage.Click += new System.EventHandler(this.cmdAddStage_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // tsmiZuordnungDel
            // 
            this.tsmiZuordnungDel.Name = "tsmiZuordnungDel";
            resources.ApplyResources(this.tsmiZuordnungDel, "tsmiZuordnungDel");
            this.tsmiZuordnungDel.Click += new System.EventHandler(this.tsmiZuordnungDel_Click);
            // 
            // tipZuordnung
            // 
            this.tipZuordnung.IsBalloon = true;
            this.tipZuordnung.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.tipZuordnung.ToolTipTitle = "abs";
            // 
            // ctrlSecondaryContact
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fgKontake);
            this.Controls.Add(this.tsList);
            this.Name = "ctrlSecondaryContact";
            this.tsList.ResumeLayout(false);
            this.tsList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgKontake)).EndInit();
            this.cMnuZuordnung.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsList;
        private C1.Win.C1FlexGrid.C1FlexGrid fgKontake;
        private System.Windows.Forms.ContextMenuStrip cMnuZuordnung;
        private System.Windows.Forms.ToolStripMenuItem btnOpenDetails;
        private System.Windows.Forms.ToolStripSeparator sToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnOpenInCurrentWindow;
        private System.Windows.Forms.ToolStripMenuItem btnOpenInNewWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cmdAddCompany;
        private System.Windows.Forms.ToolStripMenuItem cmdAddCustomer;
        private System.Windows.Forms.ToolStripMenuItem cmdAddPartner;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tsmiZuordnungDel;
        private System.Windows.Forms.ToolTip tipZuordnung;
        private System.Windows.Forms.ToolStripLabel lblCaption;
        private System.Windows.Forms.ToolStripDropDownButton btnOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton btnNew;
        private System.Windows.Forms.ToolStripButton chkShowCustomers;
        private System.Windows.Forms.ToolStripMenuItem cmdAddStage;
    }
}
