/*
 * Edits the extended filter settings kept on a plan export. Assigning an export through Setting
 * makes UpdateFilter load its ExtendedFilterSettings, or a new default object, into the checkboxes
 * and tree views. OnBeforeSaving later writes the control state back through UpdateSettings. In
 * the constructor each filter tree's Enabled is bound to its checkbox's Checked. m_settings stays
 * null until an export is assigned, and saving is skipped until then.
 */
using System.Linq;
using Jalbeno.DataClasses.Plan;
using System.Windows.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.DataClasses.Global;
using System.ComponentModel;
using Jalbeno.DataClasses.Security;
using Jalbeno.Core;
using Jalbeno.Export.Properties;
using System.Collections.Generic;

namespace Jalbeno.Export.Forms
{
  [ToolboxItem(false)]
  public partial class ExtendedFilterSettingsPage : UserControl, IExportSettingsPage
  {
    ts_DataPlanExport m_export;
    /// <summary>
    /// The settings object loaded for m_export; OnBeforeSaving uses its null state to tell that
    /// nothing has been loaded yet.
    /// </summary>
    ExtendedFilterSettings m_settings = null;

    public ExtendedFilterSettingsPage()
    {
      InitializeComponent();

      // In the designer only the layout is built, and no bindings or tree data are loaded.
      if(DesignUtilities.InDesignMode)
      {
        return;
      }

      // Overrides the false value the designer code assigns, so the stage tree includes the joker
      // stage at run time.
      stageFilter.IncludeJokerStage = true;
      stageFilter.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;

      stageFilter.Bind(tv=>tv.Enabled, chkUseStageFilter, c=>c.Checked);
      activityStateTreeView.Bind(tv => tv.Enabled, chkUseStateFilter, c => c.Checked);
      activityStateTreeView.FillTree(false, false);
      ctrlActivityCategoriesTreeView.Bind(tv=>tv.Enabled, chkUseActivityTypeFilter, c=>c.Checked);
      ownerGroupTreeView.Bind(tv => tv.Enabled, chkUseOwnerFilter, c => c.Checked);
      // Owner groups are limited to one permission area, and these settings are assigned before
      // LoadTreeView builds the tree.
      ownerGroupTreeView.PermissionAreas = new List<ts_DataUserGruppe.ts_Berechtigungsbereich>() { ts_DataUserGruppe.ts_Berechtigungsbereich.ts_Submissionsbereich };
      ownerGroupTreeView.CheckPermissionAreasOnCurrentUserOnly = false;
      ownerGroupTreeView.DisableCompactTreeBuilt = true;
      ownerGroupTreeView.LoadTreeView(true, true);
    }

    void UpdateFilter()
    {
      // Falling back to a new object keeps m_settings non-null after any assignment, so a later
      // save writes defaults onto an export that had none.
      m_settings = ExtendedFilterSettingsHelper.GetSettings(m_export) ??
                   new ExtendedFilterSettings();

      chkEvaluateActivityNotInPress.Checked = m_settings.EvaluateActivityNotInPress;
      chkEvaluateActivityPublishInSales.Checked = m_settings.EvaluateActivityPublishInSale;
      chkEvaluateActivityPublishInWeb.Checked = m_settings.EvaluateActivityPublishInWeb;
      chkEvaluateProductionPublishCast.Checked = m_settings.EvaluateProductionPublishCast;
      chkEvaluateProductionPublishInWeb.Checked = m_settings.EvaluateProductionPublishInWeb;

      // When a filter is off, only its checkbox is cleared and the tree keeps whatever selection
      // it already had.
      if(m_settings.UseActivityCategoriesFilter)
      {
        chkUseActivityTypeFilter.Checked = true;
        ctrlActivityCategoriesTreeView.ActiveNodeNames = m_settings.ActivityCategories;
      }
      else
      {
        chkUseActivityTypeFilter.Checked = false;
      }
      if(m_settings.UseStagesFilter)
      {
        chkUseStageFilter.Checked = true;
        stageFilter.ActiveNodeNames = m_settings.Stages;
      }

      else
      {
        chkUseStageFilter.Checked = false;
      }
      if(m_settings.UseActivityStatusFilter)
      {
        chkUseStateFilter.Checked = true;
        activityStateTreeView.ActiveNodeNames = m_settings.ActivityStatusNames;
      }
      else
      {
        chkUseStateFilter.Checked = false;
      }
      if (m_settings.UseOwnerGroupsFilter)
      {
        chkUseOwnerFilter.Checked = true;
        // The settings store owner groups as primary keys, which are resolved through the cache to
        // group objects for the tree; UpdateSettings turns them back into GruppeID values.
        var specificGroups = ts_evt.BasicCache.GetDataForPks<ts_DataGroup>(ts_BasicData.Group, m_settings.OwnerGroups);
        ownerGroupTreeView.Groups = specificGroups;
      }
      else
      {
        chkUseOwnerFilter.Checked = false;
      }
    }

    void UpdateSettings()
    {
      m_settings.EvaluateActivityNotInPress = chkEvaluateActivityNotInPress.Checked;
      m_settings.EvaluateActivityPublishInSale = chkEvaluateActivityPublishInSales.Checked;
      m_settings.EvaluateActivityPublishInWeb = chkEvaluateActivityPublishInWeb.Checked;
      m_settings.EvaluateProductionPublishCast = chkEvaluateProductionPublishCast.Checked;
      m_settings.EvaluateProductionPublishInWeb = chkEvaluateProductionPublishInWeb.Checked;
      m_settings.UseActivityCategoriesFilter = chkUseActivityTypeFilter.Checked;
      // A disabled filter stores null instead of the tree's selection, so choices left in an
      // unchecked tree are not saved.
      m_settings.ActivityCategories = (chkUseActivityTypeFilter.Checked ? ctrlActivityCategoriesTreeView.ActiveNodeNames : null);
      m_settings.UseStagesFilter = chkUseStageFilter.Checked;
      m_settings.Stages = (chkUseStageFilter.Checked ? stageFilter.ActiveNodeNames : null);
      m_settings.UseActivityStatusFilter = chkUseStateFilter.Checked;
      m_settings.ActivityStatusNames = (chkUseStateFilter.Checked ? activityStateTreeView.ActiveNodeNames : null);
      m_settings.UseOwnerGroupsFilter = chkUseOwnerFilter.Checked;
      m_settings.OwnerGroups =  chkUseOwnerFilter.Checked ? ownerGroupTreeView.Groups.Select(g=>g.GruppeID).ToList() : null;

      // Writes the updated object back onto the export, which is how the edits reach the saved
      // export.
      ExtendedFilterSettingsHelper.SetSettings(m_export, m_settings);
    }

    #region IExportSettingsPage Members

    public ts_DataPlanExport Setting
    {
      get
      {
        return m_export;
      }
      set
      {
        // Assigning the same export again returns early, so the controls are not reloaded and
        // unsaved edits remain.
        if(m_export == value)
        {
          return;
        }
        m_export = value;

        UpdateFilter();
      }
    }

    public string Caption
    {
      get
      {
        return Resources.ExtendedExportFilterSettingsPage_Caption;
      }
    }

    public UserControl PageControl
    {
      get
      {
        return this;
      }
    }

    public void OnBeforeClosing(CancelEventArgs args)
    {
    }

    public void OnBeforeSaving()
    {
      // With no export assigned there are no loaded settings to update, so nothing is written.
      if(m_settings == null)
      {
        return;
      }

      UpdateSettings();
    }

    #endregion

    public void RequestRefresh()
    {
    }
  }
}
