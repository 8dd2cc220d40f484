namespace Jalbeno.Report
{
    partial class ctrlExtraPayPerCostUnitReportSettings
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlExtraPayPerCostUnitReportSettings));
			this.cboRow = new DevExpress.XtraEditors.LookUpEdit();
			this.cboCol = new DevExpress.XtraEditors.LookUpEdit();
			this.lblRows = new System.Windows.Forms.Label();
			this.lblCols = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.cboRow.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCol.Properties)).BeginInit();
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
			// ctrlExtraPayPerCostUnitReportSettings
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblCols);
			this.Controls.Add(this.lblRows);
			this.Controls.Add(this.cboCol);
			this.Controls.Add(this.cboRow);
			this.Name = "ctrlExtraPayPerCostUnitReportSettings";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.cboRow.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCol.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit cboRow;
        private DevExpress.XtraEditors.LookUpEdit cboCol;
        private System.Windows.Forms.Label lblRows;
        private System.Windows.Forms.Label lblCols;
    }
}
