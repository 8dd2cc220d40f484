namespace Jalbeno.Kontakt.Contracts
{
    partial class SelectActivitiesDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Alle verwendeten Ressourcen bereinigen.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectActivitiesDialog));
            this.ctrlActivityGrid = new Jalbeno.Dispo.Forms.Activities.ctrlActivityGrid();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkShowOnlyCastedActivities = new System.Windows.Forms.CheckBox();
            this.cboActivityListFilter = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cboActivityListFilter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlActivityGrid
            // 
            resources.ApplyResources(this.ctrlActivityGrid, "ctrlActivityGrid");
            this.ctrlActivityGrid.Name = "ctrlActivityGrid";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkShowOnlyCastedActivities
            // 
            resources.ApplyResources(this.chkShowOnlyCastedActivities, "chkShowOnlyCastedActivities");
            this.chkShowOnlyCastedActivities.Name = "chkShowOnlyCastedActivities";
            this.chkShowOnlyCastedActivities.UseVisualStyleBackColor = true;
            // 
            // cboActivityListFilter
            // 
            resources.ApplyResources(this.cboActivityListFilter, "cboActivityListFilter");
            this.cboActivityListFilter.Name = "cboActivityListFilter";
            this.cboActivityListFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboActivityListFilter.Properties.Buttons"))))});
            this.cboActivityListFilter.EditValueChanged += new System.EventHandler(this.cboActivityListFilter_EditValueChanged);
            // 
            // SelectActivitiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboActivityListFilter);
            this.Controls.Add(this.chkShowOnlyCastedActivities);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ctrlActivityGrid);
            this.Name = "SelectActivitiesDialog";
            this.Load += new System.EventHandler(this.SelectActivitiesDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cboActivityListFilter.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Jalbeno.Dispo.Forms.Activities.ctrlActivityGrid ctrlActivityGrid;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkShowOnlyCastedActivities;
        private DevExpress.XtraEditors.LookUpEdit cboActivityListFilter;
    }
}
