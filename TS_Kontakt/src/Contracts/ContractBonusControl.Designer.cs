using System.ComponentModel;
using System.Windows.Forms;

namespace Jalbeno.Kontakt.Contracts
{
    partial class ContractBonusControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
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
            grid = new Core.Forms.ctrlDataClassGrid();
            ((ISupportInitialize)(grid)).BeginInit();
            SuspendLayout();
            // 
            // grid
            // 
            grid.AllowDelete = true;
            grid.AllowFiltering = false;
            grid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            grid.AllowSorting = true;
            grid.DeleteQuestion = null;
            grid.Dock = DockStyle.Fill;
            grid.EnableCursor = false;
            grid.EnableDefaultCancelDialog = false;
            grid.EnableSmartSave = false;
            grid.HighLightRowAlways = false;
            grid.IsMenuVisible = false;
            grid.Location = new System.Drawing.Point(0, 0);
            grid.Name = "grid";
            grid.PrintOptions = null;
            grid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            grid.ShowDataContextMenueInEmptyAre = false;
            grid.ShowPrintButton = false;
            grid.Size = new System.Drawing.Size(507, 367);
            grid.TabIndex = 75;
            grid.AddingNew += grid_AddingNew;
            // 
            // ContractBonusControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grid);
            Name = "ContractBonusControl";
            Size = new System.Drawing.Size(507, 367);
            ((ISupportInitialize)(grid)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private Core.Forms.ctrlDataClassGrid grid;
    }
}
