namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class ctrlPersonQualification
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlPersonQualification));
            this.g = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            ((System.ComponentModel.ISupportInitialize)(this.g)).BeginInit();
            this.SuspendLayout();
            // 
            // g
            // 
            this.g.AllowDelete = true;
            this.g.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.g.DeleteQuestion = "Qualifikation löschen?";
            resources.ApplyResources(this.g, "g");
            this.g.EnableCursor = false;
            this.g.EnableDefaultCancelDialog = false;
            this.g.EnableSmartSave = false;
            this.g.IsMenuVisible = false;
            this.g.Name = "g";
            this.g.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.g.BeforeSelectedDataDelete += new System.ComponentModel.CancelEventHandler(this.g_BeforeSelectedDataDelete);
            // 
            // ctrlPersonQualification
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.g);
            this.Name = "ctrlPersonQualification";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ctrlPersonQualification_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.g)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Jalbeno.Core.Forms.ctrlDataClassGrid g;
    }
}
