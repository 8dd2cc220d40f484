namespace Jalbeno.Chor.Forms
{
    partial class frmActivityCast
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActivityCast));
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ctmsCast = new System.Windows.Forms.ContextMenuStrip();
            this.tsmicCast = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdCastDefault1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdCastDefault2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmicCastDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdReplacments = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdShowDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdAddBonus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddContractAsReplacement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmdCastDefaultButton1 = new System.Windows.Forms.ToolStripButton();
            this.cmdCastDefaultButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdShowReplacement = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.ctmsCast.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fg
            // 
            this.fg.AllowEditing = false;
            this.fg.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.fg, "fg");
            this.fg.ContextMenuStrip = this.ctmsCast;
            this.fg.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fg.Name = "fg";
            this.fg.Rows.Count = 0;
            this.fg.Rows.DefaultSize = 17;
            this.fg.Rows.Fixed = 0;
            this.fg.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.fg.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_MouseEnterCell);
            this.fg.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fg_OwnerDrawCell);
            this.fg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fg_KeyDown);
            // 
            // ctmsCast
            // 
            this.ctmsCast.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmicCast,
            this.cmdCastDefault1,
            this.cmdCastDefault2,
            this.toolStripSeparator1,
            this.tsmicCastDelete,
            this.cmdReplacments,
            this.cmdShowDetails,
            this.cmdAddBonus,
            this.tsmiAddContractAsReplacement});
            this.ctmsCast.Name = "ctmsCast";
            resources.ApplyResources(this.ctmsCast, "ctmsCast");
            this.ctmsCast.Opening += new System.ComponentModel.CancelEventHandler(this.ctmsCast_Opening);
            // 
            // tsmicCast
            // 
            this.tsmicCast.Name = "tsmicCast";
            resources.ApplyResources(this.tsmicCast, "tsmicCast");
            this.tsmicCast.Click += new System.EventHandler(this.tsActionsCast_Click);
            // 
            // cmdCastDefault1
            // 
            this.cmdCastDefault1.Name = "cmdCastDefault1";
            resources.ApplyResources(this.cmdCastDefault1, "cmdCastDefault1");
            this.cmdCastDefault1.Click += new System.EventHandler(this.cmdCastDefault1_Click);
            // 
            // cmdCastDefault2
            // 
            this.cmdCastDefault2.Name = "cmdCastDefault2";
            resources.ApplyResources(this.cmdCastDefault2, "cmdCastDefault2");
            this.cmdCastDefault2.Click += new System.EventHandler(this.cmdCastDefault2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmicCastDelete
            // 
            resources.ApplyResources(this.tsmicCastDelete, "tsmicCastDelete");
            this.tsmicCastDelete.Name = "tsmicCastDelete";
            this.tsmicCastDelete.Click += new System.EventHandler(this.tsmicCastDelete_Click);
            // 
            // cmdReplacments
            // 
            this.cmdReplacments.Name = "cmdReplacments";
            resources.ApplyResources(this.cmdReplacments, "cmdReplacments");
            this.cmdReplacments.DropDownOpening += new System.EventHandler(this.cmdReplacments_DropDownOpening);
            // 
            // cmdShowDetails
            // 
            this.cmdShowDetails.Name = "cmdShowDetails";
            resources.ApplyResources(this.cmdShowDetails, "cmdShowDetails");
            this.cmdShowDetails.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // cmdAddBonus
            // 
            this.cmdAddBonus.Name = "cmdAddBonus";
            resources.ApplyResources(this.cmdAddBonus, "cmdAddBonus");
            // 
            // tsmiAddContractAsReplacement
            // 
            this.tsmiAddContractAsReplacement.Name = "tsmiAddContractAsReplacement";
            resources.ApplyResources(this.tsmiAddContractAsReplacement, "tsmiAddContractAsReplacement");
            this.tsmiAddContractAsReplacement.Click += new System.EventHandler(this.tsmiAddContractAsReplacement_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdCastDefaultButton1,
            this.cmdCastDefaultButton2,
            this.toolStripSeparator3,
            this.cmdShowReplacement,
            this.toolStripSeparator2,
            this.cmdPrint,
            this.cmdRefresh});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // cmdCastDefaultButton1
            // 
            this.cmdCastDefaultButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.cmdCastDefaultButton1, "cmdCastDefaultButton1");
            this.cmdCastDefaultButton1.Name = "cmdCastDefaultButton1";
            this.cmdCastDefaultButton1.Click += new System.EventHandler(this.cmdCastDefaultButton1_Click);
            // 
            // cmdCastDefaultButton2
            // 
            this.cmdCastDefaultButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.cmdCastDefaultButton2, "cmdCastDefaultButton2");
            this.cmdCastDefaultButton2.Name = "cmdCastDefaultButton2";
            this.cmdCastDefaultButton2.Click += new System.EventHandler(this.cmdCastDefaultButton2_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // cmdShowReplacement
            // 
            this.cmdShowReplacement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.cmdShowReplacement, "cmdShowReplacement");
            this.cmdShowReplacement.Name = "cmdShowReplacement";
            this.cmdShowReplacement.Click += new System.EventHandler(this.cmdShowReplacement_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // cmdPrint
            // 
            this.cmdPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cmdPrint, "cmdPrint");
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // frmActivityCast
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fg);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmActivityCast";
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.ctmsCast.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid fg;
        private System.Windows.Forms.ContextMenuStrip ctmsCast;
        private System.Windows.Forms.ToolStripMenuItem tsmicCast;
        private System.Windows.Forms.ToolStripMenuItem tsmicCastDelete;
        private System.Windows.Forms.ToolStripMenuItem cmdCastDefault1;
        private System.Windows.Forms.ToolStripMenuItem cmdCastDefault2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton cmdCastDefaultButton1;
        private System.Windows.Forms.ToolStripButton cmdCastDefaultButton2;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripMenuItem cmdReplacments;
        private System.Windows.Forms.ToolStripButton cmdShowReplacement;
        private System.Windows.Forms.ToolStripMenuItem cmdShowDetails;
        private System.Windows.Forms.ToolStripMenuItem cmdAddBonus;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddContractAsReplacement;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
