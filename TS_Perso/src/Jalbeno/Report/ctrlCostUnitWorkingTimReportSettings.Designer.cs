namespace Jalbeno.Report
{
    partial class ctrlCostUnitWorkingTimReportSettings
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlCostUnitWorkingTimReportSettings));
			this.cboRow = new DevExpress.XtraEditors.LookUpEdit();
			this.cboCol = new DevExpress.XtraEditors.LookUpEdit();
			this.lblRows = new System.Windows.Forms.Label();
			this.lblCols = new System.Windows.Forms.Label();
			this.lblCostUnit = new System.Windows.Forms.Label();
			this.cboCostUnit = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.cboRow.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCol.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// cboRow
			// 
			resources.ApplyResources(this.cboRow, "cboRow");
			this.cboRow.Name = "cboRow";
			this.cboRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboRow.Properties.Buttons"))))});
			// 
			// cboCol
			// 
			resources.ApplyResources(this.cboCol, "cboCol");
			this.cboCol.Name = "cboCol";
			this.cboCol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCol.Properties.Buttons"))))});
			// 
			// lblRows
			// 
			resources.ApplyResources(this.lblRows, "lblRows");
			this.lblRows.Name = "lblRows";
			// 
			// lblCols
			// 
			resources.ApplyResources(this.lblCols, "lblCols");
			this.lblCols.Name = "lblCols";
			// 
			// lblCostUnit
			// 
			resources.ApplyResources(this.lblCostUnit, "lblCostUnit");
			this.lblCostUnit.Name = "lblCostUnit";
			// 
			// cboCostUnit
			// 
			resources.ApplyResources(this.cboCostUnit, "cboCostUnit");
			this.cboCostUnit.Name = "cboCostUnit";
			this.cboCostUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit1.Properties.Buttons"))))});
			// 
			// ctrlCostUnitWorkingTimReportSettings
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblCostUnit);
			this.Controls.Add(this.cboCostUnit);
			this.Controls.Add(this.lblCols);
			this.Controls.Add(this.lblRows);
			this.Controls.Add(this.cboCol);
			this.Controls.Add(this.cboRow);
			this.Name = "ctrlCostUnitWorkingTimReportSettings";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.cboRow.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCol.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit cboRow;
        private DevExpress.XtraEditors.LookUpEdit cboCol;
        private System.Windows.Forms.Label lblRows;
        private System.Windows.Forms.Label lblCols;
		private System.Windows.Forms.Label lblCostUnit;
		private DevExpress.XtraEditors.LookUpEdit cboCostUnit;
    }
}
