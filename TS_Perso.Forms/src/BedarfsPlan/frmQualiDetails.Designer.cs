namespace Jalbeno.Perso.BedarfsPlan
{
    partial class frmQualiDetails
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQualiDetails));
            this.ctrlDataClassGrid1 = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlDataClassGrid1
            // 
            this.ctrlDataClassGrid1.AllowDelete = true;
            this.ctrlDataClassGrid1.AllowFiltering = false;
            this.ctrlDataClassGrid1.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.ctrlDataClassGrid1.DeleteQuestion = "Eintrag löschen?";
            resources.ApplyResources(this.ctrlDataClassGrid1, "ctrlDataClassGrid1");
            this.ctrlDataClassGrid1.EnableCursor = false;
            this.ctrlDataClassGrid1.EnableDefaultCancelDialog = false;
            this.ctrlDataClassGrid1.EnableSmartSave = false;
            this.ctrlDataClassGrid1.HighLightRowAlways = false;
            this.ctrlDataClassGrid1.IsMenuVisible = false;
            ((System.Windows.Forms.Control)(this.ctrlDataClassGrid1)).Name = "ctrlDataClassGrid1";
            this.ctrlDataClassGrid1.PrintOptions = null;
            this.ctrlDataClassGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenEditing;
            this.ctrlDataClassGrid1.ShowPrintButton = false;
            // 
            // frmQualiDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlDataClassGrid1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmQualiDetails";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmQualiDetails_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Jalbeno.Core.Forms.ctrlDataClassGrid ctrlDataClassGrid1;
    }
}
