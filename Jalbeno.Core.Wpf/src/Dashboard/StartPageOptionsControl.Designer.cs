namespace Jalbeno.Core.Wpf.Dashboard
{
    partial class StartPageOptionsControl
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartPageOptionsControl));
            this.chkShowPageAtStart = new System.Windows.Forms.CheckBox();
            this.c1FlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.lblAvailableDashboardViews = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // chkShowPageAtStart
            // 
            resources.ApplyResources(this.chkShowPageAtStart, "chkShowPageAtStart");
            this.chkShowPageAtStart.Name = "chkShowPageAtStart";
            this.chkShowPageAtStart.UseVisualStyleBackColor = true;
            // 
            // c1FlexGrid
            // 
            resources.ApplyResources(this.c1FlexGrid, "c1FlexGrid");
            this.c1FlexGrid.Name = "c1FlexGrid";
            this.c1FlexGrid.Rows.Count = 0;
            this.c1FlexGrid.Rows.DefaultSize = 19;
            this.c1FlexGrid.Rows.Fixed = 0;
            // 
            // lblAvailableDashboardViews
            // 
            resources.ApplyResources(this.lblAvailableDashboardViews, "lblAvailableDashboardViews");
            this.lblAvailableDashboardViews.Name = "lblAvailableDashboardViews";
            // 
            // StartPageOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblAvailableDashboardViews);
            this.Controls.Add(this.c1FlexGrid);
            this.Controls.Add(this.chkShowPageAtStart);
            this.Name = "StartPageOptionsControl";
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkShowPageAtStart;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid;
        private System.Windows.Forms.Label lblAvailableDashboardViews;
    }
}
