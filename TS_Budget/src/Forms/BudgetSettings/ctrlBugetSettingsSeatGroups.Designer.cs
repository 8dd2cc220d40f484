using System.Windows.Forms;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    partial class ctrlBugetSettingsSeatGroups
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlBugetSettingsSeatGroups));
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.ctrlDataClassGridBottom = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.ctrlDataClassGridBez = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGridBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGridBez)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.ctrlDataClassGridBottom);
            this.groupBox.Controls.Add(this.ctrlDataClassGridBez);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // ctrlDataClassGridBottom
            // 
            this.ctrlDataClassGridBottom.AllowDelete = true;
            this.ctrlDataClassGridBottom.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            resources.ApplyResources(this.ctrlDataClassGridBottom, "ctrlDataClassGridBottom");
            this.ctrlDataClassGridBottom.Cursor = System.Windows.Forms.Cursors.Default;
            this.ctrlDataClassGridBottom.EnableCursor = false;
            this.ctrlDataClassGridBottom.EnableDefaultCancelDialog = false;
            this.ctrlDataClassGridBottom.EnableSmartSave = false;
            this.ctrlDataClassGridBottom.IsMenuVisible = false;
            this.ctrlDataClassGridBottom.Name = "ctrlDataClassGridBottom";
            this.ctrlDataClassGridBottom.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            // 
            // ctrlDataClassGridBez
            // 
            this.ctrlDataClassGridBez.AllowDelete = true;
            this.ctrlDataClassGridBez.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            resources.ApplyResources(this.ctrlDataClassGridBez, "ctrlDataClassGridBez");
            this.ctrlDataClassGridBez.EnableCursor = false;
            this.ctrlDataClassGridBez.EnableDefaultCancelDialog = false;
            this.ctrlDataClassGridBez.EnableSmartSave = false;
            this.ctrlDataClassGridBez.IsMenuVisible = false;
            this.ctrlDataClassGridBez.Name = "ctrlDataClassGridBez";
            this.ctrlDataClassGridBez.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            // 
            // ctrlBugetSettingsSeatGroups
            // 
            this.Controls.Add(this.groupBox);
            this.Name = "ctrlBugetSettingsSeatGroups";
            resources.ApplyResources(this, "$this");
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGridBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGridBez)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupBox;
        private Core.Forms.ctrlDataClassGrid ctrlDataClassGridBez;
        private Core.Forms.ctrlDataClassGrid ctrlDataClassGridBottom;
    }
}
