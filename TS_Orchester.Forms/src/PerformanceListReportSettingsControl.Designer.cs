namespace Jalbeno.Orchester.Forms
{
    partial class PerformanceListReportSettingsControl 
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if disposing.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceListReportSettingsControl));
            this.lblActivityTypes = new System.Windows.Forms.Label();
            this.ctrlActivityCategoriesTreeView = new Jalbeno.Core.Controls.Filter.ctrlActivityCategoriesTreeView();
            this.departmentAndWorkAreasSelectorControl = new Jalbeno.Core.Forms.DepartmentAndWorkAreasSelectorControl();
            this.lblPageSetup = new System.Windows.Forms.Label();
            this.chkLandscape = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblActivityTypes
            // 
            resources.ApplyResources(this.lblActivityTypes, "lblActivityTypes");
            this.lblActivityTypes.Name = "lblActivityTypes";
            // 
            // ctrlActivityCategoriesTreeView
            // 
            resources.ApplyResources(this.ctrlActivityCategoriesTreeView, "ctrlActivityCategoriesTreeView");
            this.ctrlActivityCategoriesTreeView.Name = "ctrlActivityCategoriesTreeView";
            this.ctrlActivityCategoriesTreeView.NoChecketItemsAsEmptyList = false;
            this.ctrlActivityCategoriesTreeView.OnlyPublic = false;
            this.ctrlActivityCategoriesTreeView.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Extended;
            this.ctrlActivityCategoriesTreeView.ShowBorder = true;
            this.ctrlActivityCategoriesTreeView.WithStageRehearsals = false;
            // 
            // departmentAndWorkAreasSelectorControl
            // 
            resources.ApplyResources(this.departmentAndWorkAreasSelectorControl, "departmentAndWorkAreasSelectorControl");
            this.departmentAndWorkAreasSelectorControl.Name = "departmentAndWorkAreasSelectorControl";
            // 
            // lblPageSetup
            // 
            resources.ApplyResources(this.lblPageSetup, "lblPageSetup");
            this.lblPageSetup.Name = "lblPageSetup";
            // 
            // chkLandscape
            // 
            resources.ApplyResources(this.chkLandscape, "chkLandscape");
            this.chkLandscape.Name = "chkLandscape";
            this.chkLandscape.UseVisualStyleBackColor = true;
            // 
            // PerformanceListReportSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkLandscape);
            this.Controls.Add(this.lblPageSetup);
            this.Controls.Add(this.ctrlActivityCategoriesTreeView);
            this.Controls.Add(this.lblActivityTypes);
            this.Controls.Add(this.departmentAndWorkAreasSelectorControl);
            this.MinimumSize = new System.Drawing.Size(150, 490);
            this.Name = "PerformanceListReportSettingsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Core.Forms.DepartmentAndWorkAreasSelectorControl departmentAndWorkAreasSelectorControl;
        private Core.Controls.Filter.ctrlActivityCategoriesTreeView ctrlActivityCategoriesTreeView;
        private System.Windows.Forms.Label lblActivityTypes;
        private System.Windows.Forms.Label lblPageSetup;
        private System.Windows.Forms.CheckBox chkLandscape;
    }
}
