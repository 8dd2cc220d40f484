namespace Jalbeno.Perso.Forms.Verwaltung
{
    partial class AnnualAccountsDialog
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnualAccountsDialog));
            this.lblDepartment = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAnspruch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsdb = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.lblund = new System.Windows.Forms.Label();
            this.lblzwischen = new System.Windows.Forms.Label();
            this.nudBis = new System.Windows.Forms.NumericUpDown();
            this.nudVon = new System.Windows.Forms.NumericUpDown();
            this.lblKonoto = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblPeriode = new System.Windows.Forms.Label();
            this.lvClosings = new System.Windows.Forms.ListView();
            this.col0 = new System.Windows.Forms.ColumnHeader();
            this.col1 = new System.Windows.Forms.ColumnHeader();
            this.col2 = new System.Windows.Forms.ColumnHeader();
            this.col3 = new System.Windows.Forms.ColumnHeader();
            this.col4 = new System.Windows.Forms.ColumnHeader();
            this.cboDepartment = new DevExpress.XtraEditors.LookUpEdit();
            this.cboCloseType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelWithDivider2 = new System.Windows.Forms.LabelWithDivider();
            this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCloseType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAnspruch,
            this.tsmiClose});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.OwnerItem = this.tsdb;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // tsmiAnspruch
            // 
            this.tsmiAnspruch.Name = "tsmiAnspruch";
            resources.ApplyResources(this.tsmiAnspruch, "tsmiAnspruch");
            this.tsmiAnspruch.Click += new System.EventHandler(this.tsmiAnspruch_Click);
            // 
            // tsmiClose
            // 
            this.tsmiClose.Name = "tsmiClose";
            resources.ApplyResources(this.tsmiClose, "tsmiClose");
            this.tsmiClose.Click += new System.EventHandler(this.tsmiClose_Click);
            // 
            // tsdb
            // 
            this.tsdb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsdb.DropDown = this.contextMenuStrip1;
            resources.ApplyResources(this.tsdb, "tsdb");
            this.tsdb.Name = "tsdb";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsdb});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbNew
            // 
            resources.ApplyResources(this.tsbNew, "tsbNew");
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // lblund
            // 
            resources.ApplyResources(this.lblund, "lblund");
            this.lblund.Name = "lblund";
            // 
            // lblzwischen
            // 
            resources.ApplyResources(this.lblzwischen, "lblzwischen");
            this.lblzwischen.Name = "lblzwischen";
            // 
            // nudBis
            // 
            resources.ApplyResources(this.nudBis, "nudBis");
            this.nudBis.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.nudBis.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.nudBis.Name = "nudBis";
            this.nudBis.Value = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.nudBis.ValueChanged += new System.EventHandler(this.nudBis_ValueChanged);
            // 
            // nudVon
            // 
            resources.ApplyResources(this.nudVon, "nudVon");
            this.nudVon.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.nudVon.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.nudVon.Name = "nudVon";
            this.nudVon.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudVon.ValueChanged += new System.EventHandler(this.nudVon_ValueChanged);
            // 
            // lblKonoto
            // 
            resources.ApplyResources(this.lblKonoto, "lblKonoto");
            this.lblKonoto.Name = "lblKonoto";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // lblPeriode
            // 
            resources.ApplyResources(this.lblPeriode, "lblPeriode");
            this.lblPeriode.Name = "lblPeriode";
            // 
            // lvClosings
            // 
            resources.ApplyResources(this.lvClosings, "lvClosings");
            this.lvClosings.CheckBoxes = true;
            this.lvClosings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col0,
            this.col1,
            this.col2,
            this.col3,
            this.col4});
            this.lvClosings.ContextMenuStrip = this.contextMenuStrip1;
            this.lvClosings.FullRowSelect = true;
            this.lvClosings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvClosings.MultiSelect = false;
            this.lvClosings.Name = "lvClosings";
            this.lvClosings.ShowGroups = false;
            this.lvClosings.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvClosings.UseCompatibleStateImageBehavior = false;
            this.lvClosings.View = System.Windows.Forms.View.Details;
            this.lvClosings.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvClosings_ItemCheck);
            // 
            // col0
            // 
            resources.ApplyResources(this.col0, "col0");
            // 
            // col1
            // 
            resources.ApplyResources(this.col1, "col1");
            // 
            // col2
            // 
            resources.ApplyResources(this.col2, "col2");
            // 
            // col3
            // 
            resources.ApplyResources(this.col3, "col3");
            // 
            // col4
            // 
            resources.ApplyResources(this.col4, "col4");
            // 
            // cboDepartment
            // 
            resources.ApplyResources(this.cboDepartment, "cboDepartment");
            this.cboDepartment.Name = "cboDepartment";
            this.cboDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDepartment.Properties.Buttons"))))});
            this.cboDepartment.Properties.NullText = resources.GetString("cboDepartment.Properties.NullText");
            this.cboDepartment.Properties.ShowHeader = false;
            this.cboDepartment.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboDepartment_ButtonClick);
            this.cboDepartment.EditValueChanged += new System.EventHandler(this.cboDepartment_EditValueChanged);
            // 
            // cboCloseType
            // 
            resources.ApplyResources(this.cboCloseType, "cboCloseType");
            this.cboCloseType.Name = "cboCloseType";
            this.cboCloseType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboCloseType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCloseType.Properties.Buttons"))))});
            this.cboCloseType.Properties.NullText = resources.GetString("cboCloseType.Properties.NullText");
            this.cboCloseType.Properties.ShowHeader = false;
            this.cboCloseType.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboAccount_ButtonClick);
            this.cboCloseType.EditValueChanged += new System.EventHandler(this.cboAccount_EditValueChanged);
            // 
            // labelWithDivider2
            // 
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // AnnualAccountsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvClosings);
            this.Controls.Add(this.cboCloseType);
            this.Controls.Add(this.cboDepartment);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.lblPeriode);
            this.Controls.Add(this.lblKonoto);
            this.Controls.Add(this.nudVon);
            this.Controls.Add(this.nudBis);
            this.Controls.Add(this.lblund);
            this.Controls.Add(this.lblzwischen);
            this.Controls.Add(this.lblDepartment);
            this.Name = "AnnualAccountsDialog";
            this.Load += new System.EventHandler(this.frmPerioden_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AnnualAccountsDialog_HelpRequested);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCloseType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDepartment;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiAnspruch;
        private System.Windows.Forms.ToolStripMenuItem tsmiClose;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsdb;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.Label lblund;
        private System.Windows.Forms.Label lblzwischen;
        private System.Windows.Forms.NumericUpDown nudBis;
        private System.Windows.Forms.NumericUpDown nudVon;
        private System.Windows.Forms.Label lblKonoto;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label lblPeriode;
        private System.Windows.Forms.LabelWithDivider labelWithDivider2;
        private System.Windows.Forms.LabelWithDivider labelWithDivider1;
        private System.Windows.Forms.ListView lvClosings;
        private System.Windows.Forms.ColumnHeader col1;
        private System.Windows.Forms.ColumnHeader col2;
        private System.Windows.Forms.ColumnHeader col3;
        private System.Windows.Forms.ColumnHeader col0;
        private DevExpress.XtraEditors.LookUpEdit cboCloseType;
        private DevExpress.XtraEditors.LookUpEdit cboDepartment;
        private System.Windows.Forms.ColumnHeader col4;
    }
}
