namespace Jalbeno.Export.Forms
{
    partial class ctrlFilterSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlFilterSettings));
            this.chkUseStateFilter = new System.Windows.Forms.CheckBox();
            this.chkUseStageFilter = new System.Windows.Forms.CheckBox();
            this.stageFilter = new Jalbeno.Core.Controls.Filter.ctrlStageTreeView();
            this.activityStateFilter = new Jalbeno.Core.Controls.Filter.ctrlActivityStateFilter();
            this.SuspendLayout();
            // 
            // chkUseStateFilter
            // 
            resources.ApplyResources(this.chkUseStateFilter, "chkUseStateFilter");
            this.chkUseStateFilter.Name = "chkUseStateFilter";
            this.chkUseStateFilter.UseVisualStyleBackColor = true;
            // 
            // chkUseStageFilter
            // 
            resources.ApplyResources(this.chkUseStageFilter, "chkUseStageFilter");
            this.chkUseStageFilter.Name = "chkUseStageFilter";
            this.chkUseStageFilter.UseVisualStyleBackColor = true;
            // 
            // stageFilter
            // 
            this.stageFilter.IncludeJokerStage = false;
            resources.ApplyResources(this.stageFilter, "stageFilter");
            this.stageFilter.Name = "stageFilter";
            this.stageFilter.NoChecketItemsAsEmptyList = false;
            this.stageFilter.OnlyPerformanceStages = false;
            this.stageFilter.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.RestrictedCheckboxes;
            this.stageFilter.ShowBorder = true;
            this.stageFilter.Stages = null;
            this.stageFilter.StagesGroupNodes = null;
            this.stageFilter.StagesNodes = null;
            // 
            // activityStateFilter
            // 
            resources.ApplyResources(this.activityStateFilter, "activityStateFilter");
            this.activityStateFilter.Name = "activityStateFilter";
            // 
            // ctrlFilterSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUseStageFilter);
            this.Controls.Add(this.chkUseStateFilter);
            this.Controls.Add(this.stageFilter);
            this.Controls.Add(this.activityStateFilter);
            this.MaximumSize = new System.Drawing.Size(534, 290);
            this.Name = "ctrlFilterSettings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Jalbeno.Core.Controls.Filter.ctrlActivityStateFilter activityStateFilter;
        private Jalbeno.Core.Controls.Filter.ctrlStageTreeView stageFilter;
        private System.Windows.Forms.CheckBox chkUseStateFilter;
        private System.Windows.Forms.CheckBox chkUseStageFilter;
    }
}
