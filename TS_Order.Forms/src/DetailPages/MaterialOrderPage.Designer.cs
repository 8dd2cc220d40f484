namespace Jalbeno.Order.Forms.DetailPages
{
    partial class MaterialOrderPage
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> Clean up any resources being used. </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialOrderPage));
            this.txtNote = new System.Windows.Forms.TextBox();
            this.txtlDeliveryAddress = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblDelivaryUntilDate = new System.Windows.Forms.Label();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.fgPositions = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.lblQuoteNo = new System.Windows.Forms.Label();
            this.lblQuoteDate = new System.Windows.Forms.Label();
            this.txtQuoteNo = new System.Windows.Forms.TextBox();
            this.dtpQuoteDate = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.dtpDelivaryUntilDate = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.lblDeliveryAddress = new System.Windows.Forms.LinkLabel();
            this.ctxDeliveryAddress = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.positionSumGrid1 = new PositionSumGrid();
            this.supplierSelector = new SupplierSelector();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgPositions)).BeginInit();
            this.SuspendLayout();
            // 
            // txtNote
            // 
            resources.ApplyResources(this.txtNote, "txtNote");
            this.txtNote.Name = "txtNote";
            // 
            // txtlDeliveryAddress
            // 
            resources.ApplyResources(this.txtlDeliveryAddress, "txtlDeliveryAddress");
            this.txtlDeliveryAddress.Name = "txtlDeliveryAddress";
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // lblDelivaryUntilDate
            // 
            resources.ApplyResources(this.lblDelivaryUntilDate, "lblDelivaryUntilDate");
            this.lblDelivaryUntilDate.Name = "lblDelivaryUntilDate";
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
            resources.ApplyResources(this.fgPositions, "fgPositions");
            this.fgPositions.EnableCursor = false;
            this.fgPositions.EnableDefaultCancelDialog = false;
            this.fgPositions.EnableSmartSave = false;
            this.fgPositions.ExtendColumnNumber = -1;
            this.fgPositions.ExtendLastColumn = false;
            this.fgPositions.HighLightRowAlways = false;
            this.fgPositions.IsMenuVisible = false;
            this.fgPositions.Name = "fgPositions";
            this.fgPositions.PrintOptions = null;
            this.fgPositions.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.fgPositions.ShowDataContextMenueInEmptyAre = false;
            this.fgPositions.ShowPrintButton = false;
            this.fgPositions.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.fgPositions_AddingNew);
            this.fgPositions.AfterEdit += new System.EventHandler(this.fgPositions_AfterEdit);
            // 
            // lblQuoteNo
            // 
            resources.ApplyResources(this.lblQuoteNo, "lblQuoteNo");
            this.lblQuoteNo.Name = "lblQuoteNo";
            // 
            // lblQuoteDate
            // 
            resources.ApplyResources(this.lblQuoteDate, "lblQuoteDate");
            this.lblQuoteDate.Name = "lblQuoteDate";
            // 
            // txtQuoteNo
            // 
            resources.ApplyResources(this.txtQuoteNo, "txtQuoteNo");
            this.txtQuoteNo.Name = "txtQuoteNo";
            // 
            // dtpQuoteDate
            // 
            this.dtpQuoteDate.AllowNullValue = true;
            resources.ApplyResources(this.dtpQuoteDate, "dtpQuoteDate");
            this.dtpQuoteDate.Name = "dtpQuoteDate";
            this.dtpQuoteDate.Value = null;
            // 
            // dtpDelivaryUntilDate
            // 
            this.dtpDelivaryUntilDate.AllowNullValue = true;
            resources.ApplyResources(this.dtpDelivaryUntilDate, "dtpDelivaryUntilDate");
            this.dtpDelivaryUntilDate.Name = "dtpDelivaryUntilDate";
            this.dtpDelivaryUntilDate.Value = null;
            // 
            // lblDeliveryAddress
            // 
            resources.ApplyResources(this.lblDeliveryAddress, "lblDeliveryAddress");
            this.lblDeliveryAddress.Name = "lblDeliveryAddress";
            this.lblDeliveryAddress.TabStop = true;
            this.lblDeliveryAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDeliveryAddress_LinkClicked);
            // 
            // ctxDeliveryAddress
            // 
            this.ctxDeliveryAddress.Name = "ctxDeliveryAddress";
            resources.ApplyResources(this.ctxDeliveryAddress, "ctxDeliveryAddress");
            // 
            // positionSumGrid1
            // 
            resources.ApplyResources(this.positionSumGrid1, "positionSumGrid1");
            this.positionSumGrid1.Name = "positionSumGrid1";
            this.positionSumGrid1.CalculationPositionsChanged += new System.EventHandler(this.positionSumGrid1_CalculationPositionsChanged);
            // 
            // supplierSelector
            // 
            resources.ApplyResources(this.supplierSelector, "supplierSelector");
            this.supplierSelector.Name = "supplierSelector";
            this.supplierSelector.OrderModel = null;
            // 
            // MaterialOrderPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.supplierSelector);
            this.Controls.Add(this.lblDeliveryAddress);
            this.Controls.Add(this.dtpQuoteDate);
            this.Controls.Add(this.txtQuoteNo);
            this.Controls.Add(this.lblQuoteDate);
            this.Controls.Add(this.lblQuoteNo);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.txtlDeliveryAddress);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblDelivaryUntilDate);
            this.Controls.Add(this.dtpDelivaryUntilDate);
            this.MinimumSize = new System.Drawing.Size(640, 410);
            this.Name = "MaterialOrderPage";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgPositions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Jalbeno.Core.Forms.ctrlDataClassGrid fgPositions;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.TextBox txtlDeliveryAddress;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblDelivaryUntilDate;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpDelivaryUntilDate;
        private System.Windows.Forms.BindingSource bs;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblQuoteNo;
        private System.Windows.Forms.Label lblQuoteDate;
        private System.Windows.Forms.TextBox txtQuoteNo;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpQuoteDate;
        private System.Windows.Forms.LinkLabel lblDeliveryAddress;
        private System.Windows.Forms.ContextMenuStrip ctxDeliveryAddress;
        private PositionSumGrid positionSumGrid1;
        private SupplierSelector supplierSelector;
    }
}
