namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    partial class frmAbsenteeism
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbsenteeism));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.btnBackBig = new System.Windows.Forms.Button();
            this.btnBackSmall = new System.Windows.Forms.Button();
            this.btnBackMiddle = new System.Windows.Forms.Button();
            this.btnForwardMiddle = new System.Windows.Forms.Button();
            this.btnForwardSmall = new System.Windows.Forms.Button();
            this.btnForwardBig = new System.Windows.Forms.Button();
            this.flexGridEx1 = new Jalbeno.Framework.Forms.FlexGridEx();
            this.cmsSchedule = new System.Windows.Forms.ContextMenuStrip();
            this.dtpStart = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsbtnPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSums = new System.Windows.Forms.ToolStripButton();
            this.ddtDepartments = new Jalbeno.Core.Controls.Filter.DropDownTreeToolStripItem();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.gbRight = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlRight = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ctrlShiftChoose = new Jalbeno.Perso.Forms.EinsatzPlan.ctrlShiftChoose();
            this.ttContracts = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.flexGridEx1)).BeginInit();
            this.tsMenu.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbRight)).BeginInit();
            this.gbRight.SuspendLayout();
            this.gbpnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBackBig
            // 
            resources.ApplyResources(this.btnBackBig, "btnBackBig");
            this.btnBackBig.Name = "btnBackBig";
            this.btnBackBig.UseVisualStyleBackColor = true;
            this.btnBackBig.Click += new System.EventHandler(this.btnBackBig_Click);
            // 
            // btnBackSmall
            // 
            resources.ApplyResources(this.btnBackSmall, "btnBackSmall");
            this.btnBackSmall.Name = "btnBackSmall";
            this.btnBackSmall.UseVisualStyleBackColor = true;
            this.btnBackSmall.Click += new System.EventHandler(this.btnBackSmall_Click);
            // 
            // btnBackMiddle
            // 
            resources.ApplyResources(this.btnBackMiddle, "btnBackMiddle");
            this.btnBackMiddle.Name = "btnBackMiddle";
            this.btnBackMiddle.UseVisualStyleBackColor = true;
            this.btnBackMiddle.Click += new System.EventHandler(this.btnBackMiddle_Click);
            // 
            // btnForwardMiddle
            // 
            resources.ApplyResources(this.btnForwardMiddle, "btnForwardMiddle");
            this.btnForwardMiddle.Name = "btnForwardMiddle";
            this.btnForwardMiddle.UseVisualStyleBackColor = true;
            this.btnForwardMiddle.Click += new System.EventHandler(this.btnForwardMiddle_Click);
            // 
            // btnForwardSmall
            // 
            resources.ApplyResources(this.btnForwardSmall, "btnForwardSmall");
            this.btnForwardSmall.Name = "btnForwardSmall";
            this.btnForwardSmall.UseVisualStyleBackColor = true;
            this.btnForwardSmall.Click += new System.EventHandler(this.btnForwardSmall_Click);
            // 
            // btnForwardBig
            // 
            resources.ApplyResources(this.btnForwardBig, "btnForwardBig");
            this.btnForwardBig.Name = "btnForwardBig";
            this.btnForwardBig.UseVisualStyleBackColor = true;
            this.btnForwardBig.Click += new System.EventHandler(this.btnForwardBig_Click);
            // 
            // flexGridEx1
            // 
            resources.ApplyResources(this.flexGridEx1, "flexGridEx1");
            this.flexGridEx1.ContextMenuStrip = this.cmsSchedule;
            this.flexGridEx1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.flexGridEx1.Name = "flexGridEx1";
            this.flexGridEx1.ParentGrid = null;
            this.flexGridEx1.Rows.Count = 0;
            this.flexGridEx1.Rows.DefaultSize = CellWidth;
            this.flexGridEx1.Rows.Fixed = 0;
            this.flexGridEx1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.CellRange;
            this.flexGridEx1.UpdateAllSelected = false;
            this.flexGridEx1.UseExtendedMultiSelection = false;
            this.flexGridEx1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexGridEx1_AfterResizeColumn);
            this.flexGridEx1.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexGridEx1_MouseEnterCell);
            this.flexGridEx1.MouseLeaveCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexGridEx1_MouseLeaveCell);
            this.flexGridEx1.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.flexGridEx1_OwnerDrawCell);
            this.flexGridEx1.SizeChanged += new System.EventHandler(this.flexGridEx1_SizeChanged);
            this.flexGridEx1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.flexGridEx1_MouseUp);
            // 
            // cmsSchedule
            // 
            this.cmsSchedule.Name = "cmsSchedule";
            resources.ApplyResources(this.cmsSchedule, "cmsSchedule");
            this.cmsSchedule.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsSchedule_ItemClicked);
            // 
            // dtpStart
            // 
            this.dtpStart.AllowNullValue = true;
            resources.ApplyResources(this.dtpStart, "dtpStart");
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Value = null;
            this.dtpStart.ValueHasChanged += new System.EventHandler(this.nullableDatePicker1_ValueHasChanged);
            // 
            // tsMenu
            // 
            resources.ApplyResources(this.tsMenu, "tsMenu");
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnPrint,
            this.tsbtnRefresh,
            this.tsbtnSums,
            this.ddtDepartments});
            this.tsMenu.Name = "tsMenu";
            // 
            // tsbtnPrint
            // 
            this.tsbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnPrint, "tsbtnPrint");
            this.tsbtnPrint.Name = "tsbtnPrint";
            this.tsbtnPrint.Click += new System.EventHandler(this.tsbtnPrint_Click);
            // 
            // tsbtnRefresh
            // 
            this.tsbtnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnRefresh, "tsbtnRefresh");
            this.tsbtnRefresh.Name = "tsbtnRefresh";
            this.tsbtnRefresh.Click += new System.EventHandler(this.tsbtnRefresh_Click);
            // 
            // tsbtnSums
            // 
            this.tsbtnSums.CheckOnClick = true;
            this.tsbtnSums.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnSums, "tsbtnSums");
            this.tsbtnSums.Name = "tsbtnSums";
            this.tsbtnSums.CheckedChanged += new System.EventHandler(this.tsbtnSums_CheckedChanged);
            // 
            // ddtDepartments
            // 
            this.ddtDepartments.Name = "ddtDepartments";
            this.ddtDepartments.NullText = "";
            resources.ApplyResources(this.ddtDepartments, "ddtDepartments");
            this.ddtDepartments.Tree = null;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.flexGridEx1);
            this.pnlLeft.Controls.Add(this.btnBackBig);
            this.pnlLeft.Controls.Add(this.btnBackSmall);
            this.pnlLeft.Controls.Add(this.btnBackMiddle);
            this.pnlLeft.Controls.Add(this.btnForwardBig);
            this.pnlLeft.Controls.Add(this.btnForwardSmall);
            this.pnlLeft.Controls.Add(this.btnForwardMiddle);
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // gbRight
            // 
            this.gbRight.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Center;
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            this.gbRight.ContentAreaAppearance = appearance1;
            this.gbRight.Controls.Add(this.gbpnlRight);
            resources.ApplyResources(this.gbRight, "gbRight");
            this.gbRight.ExpandedSize = new System.Drawing.Size(204, 728);
            appearance2.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance2.FontData.Name = resources.GetString("resource.Name");
            appearance2.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            resources.ApplyResources(appearance2, "appearance2");
            this.gbRight.HeaderAppearance = appearance2;
            this.gbRight.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbRight.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.LeftInsideBorder;
            this.gbRight.Name = "gbRight";
            this.gbRight.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.gbRight.VerticalTextOrientation = Infragistics.Win.Misc.GroupBoxVerticalTextOrientation.Horizontal;
            this.gbRight.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // gbpnlRight
            // 
            this.gbpnlRight.Controls.Add(this.ctrlShiftChoose);
            resources.ApplyResources(this.gbpnlRight, "gbpnlRight");
            this.gbpnlRight.Name = "gbpnlRight";
            // 
            // ctrlShiftChoose
            // 
            this.ctrlShiftChoose.CurrentCursor = System.Windows.Forms.Cursors.Default;
            this.ctrlShiftChoose.CurrentEditMode = Jalbeno.Perso.Forms.EinsatzPlan.ctrlShiftChoose.EditMode.None;
            resources.ApplyResources(this.ctrlShiftChoose, "ctrlShiftChoose");
            this.ctrlShiftChoose.EarliestShiftEnabled = true;
            this.ctrlShiftChoose.Name = "ctrlShiftChoose";
            // 
            // frmAbsenteeism
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.gbRight);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.tsMenu);
            this.Name = "frmAbsenteeism";
            this.ViewLoaded += new System.EventHandler<System.EventArgs>(this.frmAbsenteeism_Shown);
            this.Load += new System.EventHandler(this.frmAbsenteeism_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAbsenteeism_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.flexGridEx1)).EndInit();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbRight)).EndInit();
            this.gbRight.ResumeLayout(false);
            this.gbpnlRight.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnBackBig;
        private System.Windows.Forms.Button btnBackSmall;
        private System.Windows.Forms.Button btnBackMiddle;
        private System.Windows.Forms.Button btnForwardMiddle;
        private System.Windows.Forms.Button btnForwardSmall;
        private System.Windows.Forms.Button btnForwardBig;
        private Jalbeno.Framework.Forms.FlexGridEx flexGridEx1;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpStart;
        private System.Windows.Forms.ContextMenuStrip cmsSchedule;
        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.Panel pnlLeft;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbRight;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlRight;
        private ctrlShiftChoose ctrlShiftChoose;
        private System.Windows.Forms.ToolTip ttContracts;
        private System.Windows.Forms.ToolStripButton tsbtnPrint;
        private System.Windows.Forms.ToolStripButton tsbtnSums;
        private System.Windows.Forms.ToolStripButton tsbtnRefresh;
        private Jalbeno.Core.Controls.Filter.DropDownTreeToolStripItem ddtDepartments;
    }
}
