namespace Jalbeno.Order.Forms.DetailPages
{
    partial class TravelExpensePage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TravelExpensePage));
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblTraveller = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.fgPositions = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.fgData = new Jalbeno.Framework.Forms.FlexGridEx();
            this.positionSumGrid1 = new Jalbeno.Order.Forms.PositionSumGrid();
            this.bs = new System.Windows.Forms.BindingSource();
            this.dcgTravelers = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.supplierSelector1 = new Jalbeno.Order.Forms.DetailPages.SupplierSelector();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tsTravelers = new System.Windows.Forms.ToolStrip();
            this.tsbtnNewContact = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgPositions)).BeginInit();
            this.fgPositions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgTravelers)).BeginInit();
            this.panel1.SuspendLayout();
            this.tsTravelers.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNote
            // 
            resources.ApplyResources(this.txtNote, "txtNote");
            this.txtNote.Name = "txtNote";
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // lblTraveller
            // 
            resources.ApplyResources(this.lblTraveller, "lblTraveller");
            this.lblTraveller.Name = "lblTraveller";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.fgPositions);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.positionSumGrid1);
            // 
            // fgPositions
            // 
            this.fgPositions.AllowDelete = true;
            this.fgPositions.AllowFiltering = false;
            this.fgPositions.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.fgPositions.AllowSorting = true;
            this.fgPositions.Controls.Add(this.fgData);
            resources.ApplyResources(this.fgPositions, "fgPositions");
            this.fgPositions.EnableCursor = false;
            this.fgPositions.EnableDefaultCancelDialog = false;
            this.fgPositions.EnableSmartSave = false;
            this.fgPositions.ExtendColumnNumber = -1;
            this.fgPositions.ExtendLastColumn = false;
            this.fgPositions.HighLightRowAlways = false;
            this.fgPositions.IsMenuVisible = false;
            this.fgPositions.Name = "fgPositions";
            this.fgPositions.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.fgPositions.ShowDataContextMenueInEmptyAre = false;
            this.fgPositions.ShowPrintButton = false;
            this.fgPositions.SelectedDataChanged += new System.EventHandler(this.fgPositions_SelectedDataChanged);
            // 
            // fgData
            // 
            this.fgData.AllowDelete = true;
            this.fgData.AutoGenerateColumns = false;
            resources.ApplyResources(this.fgData, "fgData");
            this.fgData.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.fgData.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.fgData.Name = "fgData";
            this.fgData.ParentGrid = null;
            this.fgData.Rows.Count = 1;
            this.fgData.Rows.DefaultSize = 19;
            this.fgData.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.fgData.ShowCursor = true;
            this.fgData.ShowErrors = true;
            this.fgData.StyleInfo = resources.GetString("fgData.StyleInfo");
            this.fgData.UpdateAllSelected = false;
            this.fgData.UseExtendedMultiSelection = false;
            // 
            // positionSumGrid1
            // 
            resources.ApplyResources(this.positionSumGrid1, "positionSumGrid1");
            this.positionSumGrid1.Name = "positionSumGrid1";
            this.positionSumGrid1.CalculationPositionsChanged += new System.EventHandler(this.positionSumGrid1_CalculationPositionsChanged);
            // 
            // dcgTravelers
            // 
            this.dcgTravelers.AllowDelete = true;
            this.dcgTravelers.AllowFiltering = false;
            this.dcgTravelers.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgTravelers.AllowSorting = true;
            resources.ApplyResources(this.dcgTravelers, "dcgTravelers");
            this.dcgTravelers.EnableCursor = false;
            this.dcgTravelers.EnableDefaultCancelDialog = false;
            this.dcgTravelers.EnableSmartSave = false;
            this.dcgTravelers.ExtendColumnNumber = -1;
            this.dcgTravelers.ExtendLastColumn = false;
            this.dcgTravelers.HighLightRowAlways = false;
            this.dcgTravelers.IsMenuVisible = false;
            this.dcgTravelers.Name = "dcgTravelers";
            this.dcgTravelers.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dcgTravelers.ShowDataContextMenueInEmptyAre = false;
            this.dcgTravelers.ShowPrintButton = false;
            // 
            // supplierSelector1
            // 
            resources.ApplyResources(this.supplierSelector1, "supplierSelector1");
            this.supplierSelector1.Name = "supplierSelector1";
            this.supplierSelector1.OrderModel = null;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dcgTravelers);
            this.panel1.Controls.Add(this.tsTravelers);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tsTravelers
            // 
            this.tsTravelers.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTravelers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnNewContact});
            resources.ApplyResources(this.tsTravelers, "tsTravelers");
            this.tsTravelers.Name = "tsTravelers";
            // 
            // tsbtnNewContact
            // 
            this.tsbtnNewContact.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnNewContact, "tsbtnNewContact");
            this.tsbtnNewContact.Name = "tsbtnNewContact";
            this.tsbtnNewContact.Click += new System.EventHandler(this.tsbtnNewContact_Click);
            // 
            // TravelExpensePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.supplierSelector1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.lblTraveller);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.lblNote);
            this.Name = "TravelExpensePage";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgPositions)).EndInit();
            this.fgPositions.ResumeLayout(false);
            this.fgPositions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgTravelers)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tsTravelers.ResumeLayout(false);
            this.tsTravelers.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblTraveller;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Core.Forms.ctrlDataClassGrid fgPositions;
        private Framework.Forms.FlexGridEx fgData;
        private System.Windows.Forms.BindingSource bs;
        private PositionSumGrid positionSumGrid1;
        private Core.Forms.ctrlDataClassGrid dcgTravelers;
        private SupplierSelector supplierSelector1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip tsTravelers;
        private System.Windows.Forms.ToolStripButton tsbtnNewContact;


    }
}
