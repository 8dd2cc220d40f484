namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    partial class frmDienstplanEinstellungen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDienstplanEinstellungen));
            this.tsMainbar = new System.Windows.Forms.ToolStrip();
            this.lblAbteilung = new System.Windows.Forms.ToolStripLabel();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblDatum = new System.Windows.Forms.ToolStripLabel();
            this.dtpDatum = new System.Windows.Forms.DateTimePicker();
            this.dg = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.cboAbteilung = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.tsMainbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMainbar
            // 
            this.tsMainbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMainbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAbteilung,
            this.btnRefresh,
            this.toolStripLabel1,
            this.lblDatum});
            resources.ApplyResources(this.tsMainbar, "tsMainbar");
            this.tsMainbar.Name = "tsMainbar";
            // 
            // lblAbteilung
            // 
            this.lblAbteilung.Name = "lblAbteilung";
            resources.ApplyResources(this.lblAbteilung, "lblAbteilung");
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // lblDatum
            // 
            this.lblDatum.Name = "lblDatum";
            resources.ApplyResources(this.lblDatum, "lblDatum");
            // 
            // dtpDatum
            // 
            this.dtpDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpDatum, "dtpDatum");
            this.dtpDatum.Name = "dtpDatum";
            this.dtpDatum.ValueChanged += new System.EventHandler(this.dtpDatum_ValueChanged);
            // 
            // dg
            // 
            this.dg.AllowDelete = true;
            this.dg.AllowFiltering = false;
            this.dg.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dg.AllowSorting = true;
            resources.ApplyResources(this.dg, "dg");
            this.dg.EnableCursor = false;
            this.dg.EnableDefaultCancelDialog = false;
            this.dg.EnableSmartSave = false;
            this.dg.HighLightRowAlways = false;
            this.dg.IsMenuVisible = false;
            this.dg.Name = "dg";
            this.dg.PrintOptions = null;
            this.dg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.dg.ShowDataContextMenueInEmptyAre = false;
            this.dg.ShowPrintButton = false;
            // 
            // cboAbteilung
            // 
            this.cboAbteilung.AllowNull = false;
            this.cboAbteilung.AutoComplete = false;
            this.cboAbteilung.AutoDropdown = false;
            this.cboAbteilung.BackColorEven = System.Drawing.Color.White;
            this.cboAbteilung.BackColorOdd = System.Drawing.Color.White;
            this.cboAbteilung.ColumnNames = "DienstplanBez";
            this.cboAbteilung.ColumnWidthDefault = 120;
            this.cboAbteilung.DisplayMember = "DienstplanBez";
            this.cboAbteilung.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboAbteilung.ExtendLastColumn = false;
            this.cboAbteilung.FormattingEnabled = true;
            this.cboAbteilung.LinkedColumnIndex = 0;
            this.cboAbteilung.LinkedTextBox = null;
            resources.ApplyResources(this.cboAbteilung, "cboAbteilung");
            this.cboAbteilung.Name = "cboAbteilung";
            this.cboAbteilung.NoAutoCompleteEvent = false;
            this.cboAbteilung.SelectedIndexChanged += new System.EventHandler(this.cboAbteilung_SelectedIndexChanged);
            // 
            // frmDienstplanEinstellungen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboAbteilung);
            this.Controls.Add(this.dtpDatum);
            this.Controls.Add(this.dg);
            this.Controls.Add(this.tsMainbar);
            this.Name = "frmDienstplanEinstellungen";
            this.tsMainbar.ResumeLayout(false);
            this.tsMainbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsMainbar;
        private System.Windows.Forms.ToolStripLabel lblAbteilung;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboAbteilung;
        private System.Windows.Forms.DateTimePicker dtpDatum;
        private System.Windows.Forms.ToolStripSeparator toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel lblDatum;
        private Jalbeno.Core.Forms.ctrlDataClassGrid dg;
    }
}
