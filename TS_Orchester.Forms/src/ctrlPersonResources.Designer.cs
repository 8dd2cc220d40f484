namespace Jalbeno.Orchester.Forms
{
    partial class ctrlPersonResources
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlPersonResources));
            this.g = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            ((System.ComponentModel.ISupportInitialize)(this.g)).BeginInit();
            this.SuspendLayout();
            // 
            // g
            // 
            this.g.AllowDelete = true;
            this.g.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.g.DeleteQuestion = "Instrument aus der löschen?";
            resources.ApplyResources(this.g, "g");
            this.g.EnableCursor = false;
            this.g.EnableDefaultCancelDialog = false;
            this.g.EnableSmartSave = false;
            this.g.IsMenuVisible = false;
            this.g.Name = "g";
            this.g.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            // 
            // ctrlPersonResources
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.g);
            this.Name = "ctrlPersonResources";
            this.Load += new System.EventHandler(this.ctrlPersonPermissionGroup_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ctrlResources_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.g)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Jalbeno.Core.Forms.ctrlDataClassGrid g;
    }
}
