namespace Jalbeno.Budget.Forms.BudgetSettings
{
    partial class ctrlBugetSettingsSubPrices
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlBugetSettingsSubPrices));
            this.ctrlDataClassGrid = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlDataClassGrid
            // 
            this.ctrlDataClassGrid.AllowDelete = true;
            this.ctrlDataClassGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            resources.ApplyResources(this.ctrlDataClassGrid, "ctrlDataClassGrid");
            this.ctrlDataClassGrid.EnableCursor = false;
            this.ctrlDataClassGrid.EnableDefaultCancelDialog = false;
            this.ctrlDataClassGrid.EnableSmartSave = false;
            this.ctrlDataClassGrid.IsMenuVisible = false;
            this.ctrlDataClassGrid.Name = "ctrlDataClassGrid";
            this.ctrlDataClassGrid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // ctrlBugetSettingsSubPrices
            // 
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.ctrlDataClassGrid);
            this.Name = "ctrlBugetSettingsSubPrices";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Core.Forms.ctrlDataClassGrid ctrlDataClassGrid;
        private System.Windows.Forms.LabelWithDivider labelWithDivider1;
    }
}
