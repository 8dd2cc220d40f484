namespace Jalbeno.Export.Forms
{
  partial class ExtendedFilterSettingsPage
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendedFilterSettingsPage));
      this.chkUseStageFilter = new System.Windows.Forms.CheckBox();
      this.chkUseStateFilter = new System.Windows.Forms.CheckBox();
      this.chkUseActivityTypeFilter = new System.Windows.Forms.CheckBox();
      this.chkEvaluateProductionPublishInWeb = new System.Windows.Forms.CheckBox();
      this.chkEvaluateProductionPublishCast = new System.Windows.Forms.CheckBox();
      this.chkEvaluateActivityPublishInWeb = new System.Windows.Forms.CheckBox();
      this.chkEvaluateActivityPublishInSales = new System.Windows.Forms.CheckBox();
      this.chkEvaluateActivityNotInPress = new System.Windows.Forms.CheckBox();
      this.chkUseOwnerFilter = new System.Windows.Forms.CheckBox();
      this.ownerGroupTreeView = new Jalbeno.Core.Controls.Filter.OwnerGroupTreeView();
      this.activityStateTreeView = new Jalbeno.Core.Forms.FilterControls.ActivityStateTreeView();
      this.ctrlActivityCategoriesTreeView = new Jalbeno.Core.Controls.Filter.ctrlActivityCategoriesTreeView();
      this.stageFilter = new Jalbeno.Core.Controls.Filter.ctrlStageTreeView();
      this.SuspendLayout();
      // 
      // chkUseStageFilter
      // 
      resources.ApplyResources(this.chkUseStageFilter, "chkUseStageFilter");
      this.chkUseStageFilter.Name = "chkUseStageFilter";
      this.chkUseStageFilter.UseVisualStyleBackColor = true;
      // 
      // chkUseStateFilter
      // 
      resources.ApplyResources(this.chkUseStateFilter, "chkUseStateFilter");
      this.chkUseStateFilter.Name = "chkUseStateFilter";
      this.chkUseStateFilter.UseVisualStyleBackColor = true;
      // 
      // chkUseActivityTypeFilter
      // 
      resources.ApplyResources(this.chkUseActivityTypeFilter, "chkUseActivityTypeFilter");
      this.chkUseActivityTypeFilter.Name = "chkUseActivityTypeFilter";
      this.chkUseActivityTypeFilter.UseVisualStyleBackColor = true;
      // 
      // chkEvaluateProductionPublishInWeb
      // 
      resources.ApplyResources(this.chkEvaluateProductionPublishInWeb, "chkEvaluateProductionPublishInWeb");
      this.chkEvaluateProductionPublishInWeb.Name = "chkEvaluateProductionPublishInWeb";
      this.chkEvaluateProductionPublishInWeb.UseVisualStyleBackColor = true;
      // 
      // chkEvaluateProductionPublishCast
      // 
      resources.ApplyResources(this.chkEvaluateProductionPublishCast, "chkEvaluateProductionPublishCast");
      this.chkEvaluateProductionPublishCast.Name = "chkEvaluateProductionPublishCast";
      this.chkEvaluateProductionPublishCast.UseVisualStyleBackColor = true;
      // 
      // chkEvaluateActivityPublishInWeb
      // 
      resources.ApplyResources(this.chkEvaluateActivityPublishInWeb, "chkEvaluateActivityPublishInWeb");
      this.chkEvaluateActivityPublishInWeb.Name = "chkEvaluateActivityPublishInWeb";
      this.chkEvaluateActivityPublishInWeb.UseVisualStyleBackColor = true;
      // 
      // chkEvaluateActivityPublishInSales
      // 
      resources.ApplyResources(this.chkEvaluateActivityPublishInSales, "chkEvaluateActivityPublishInSales");
      this.chkEvaluateActivityPublishInSales.Name = "chkEvaluateActivityPublishInSales";
      this.chkEvaluateActivityPublishInSales.UseVisualStyleBackColor = true;
      // 
      // chkEvaluateActivityNotInPress
      // 
      resources.ApplyResources(this.chkEvaluateActivityNotInPress, "chkEvaluateActivityNotInPress");
      this.chkEvaluateActivityNotInPress.Name = "chkEvaluateActivityNotInPress";
      this.chkEvaluateActivityNotInPress.UseVisualStyleBackColor = true;
      // 
      // chkUseOwnerFilter
      // 
      resources.ApplyResources(this.chkUseOwnerFilter, "chkUseOwnerFilter");
      this.chkUseOwnerFilter.Name = "chkUseOwnerFilter";
      this.chkUseOwnerFilter.UseVisualStyleBackColor = true;
      // 
      // ownerGroupTreeView
      // 
      resources.ApplyResources(this.ownerGroupTreeView, "ownerGroupTreeView");
      this.ownerGroupTreeView.Name = "ownerGroupTreeView";
      this.ownerGroupTreeView.NoChecketItemsAsEmptyList = false;
      this.ownerGroupTreeView.PermissionAreas = null;
      this.ownerGroupTreeView.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;
      this.ownerGroupTreeView.ShowBorder = true;
      // 
      // activityStateTreeView
      // 
      resources.ApplyResources(this.activityStateTreeView, "activityStateTreeView");
      this.activityStateTreeView.Name = "activityStateTreeView";
      this.activityStateTreeView.NoChecketItemsAsEmptyList = false;
      this.activityStateTreeView.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;
      this.activityStateTreeView.ShowBorder = true;
      // 
      // ctrlActivityCategoriesTreeView
      // 
      resources.ApplyResources(this.ctrlActivityCategoriesTreeView, "ctrlActivityCategoriesTreeView");
      this.ctrlActivityCategoriesTreeView.Name = "ctrlActivityCategoriesTreeView";
      this.ctrlActivityCategoriesTreeView.NoChecketItemsAsEmptyList = false;
      this.ctrlActivityCategoriesTreeView.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;
      this.ctrlActivityCategoriesTreeView.ShowBorder = true;
      // 
      // stageFilter
      // 
      this.stageFilter.IncludeJokerStage = false;
      resources.ApplyResources(this.stageFilter, "stageFilter");
      this.stageFilter.Name = "stageFilter";
      this.stageFilter.NoChecketItemsAsEmptyList = false;
      this.stageFilter.OnlyPerformanceStages = false;
      this.stageFilter.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;
      this.stageFilter.ShowBorder = true;
      this.stageFilter.Stages = null;
      this.stageFilter.StagesGroupNodes = null;
      this.stageFilter.StagesNodes = null;
      // 
      // ExtendedFilterSettingsPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.chkUseOwnerFilter);
      this.Controls.Add(this.ownerGroupTreeView);
      this.Controls.Add(this.chkEvaluateActivityNotInPress);
      this.Controls.Add(this.chkEvaluateActivityPublishInSales);
      this.Controls.Add(this.chkEvaluateActivityPublishInWeb);
      this.Controls.Add(this.chkEvaluateProductionPublishCast);
      this.Controls.Add(this.chkEvaluateProductionPublishInWeb);
      this.Controls.Add(this.activityStateTreeView);
      this.Controls.Add(this.chkUseActivityTypeFilter);
      this.Controls.Add(this.ctrlActivityCategoriesTreeView);
      this.Controls.Add(this.chkUseStageFilter);
      this.Controls.Add(this.chkUseStateFilter);
      this.Controls.Add(this.stageFilter);
      this.MinimumSize = new System.Drawing.Size(553, 428);
      this.Name = "ExtendedFilterSettingsPage";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.CheckBox chkUseStageFilter;
    private System.Windows.Forms.CheckBox chkUseStateFilter;
    private Jalbeno.Core.Controls.Filter.ctrlStageTreeView stageFilter;
    private Jalbeno.Core.Controls.Filter.ctrlActivityCategoriesTreeView ctrlActivityCategoriesTreeView;
    private System.Windows.Forms.CheckBox chkUseActivityTypeFilter;
    private Jalbeno.Core.Forms.FilterControls.ActivityStateTreeView activityStateTreeView;
    private System.Windows.Forms.CheckBox chkEvaluateProductionPublishInWeb;
    private System.Windows.Forms.CheckBox chkEvaluateProductionPublishCast;
    private System.Windows.Forms.CheckBox chkEvaluateActivityPublishInWeb;
    private System.Windows.Forms.CheckBox chkEvaluateActivityPublishInSales;
    private System.Windows.Forms.CheckBox chkEvaluateActivityNotInPress;
    private Jalbeno.Core.Controls.Filter.OwnerGroupTreeView ownerGroupTreeView;
    private System.Windows.Forms.CheckBox chkUseOwnerFilter;
  }
}
