/*
 * Options page for global settings. LoadSettings copies stored values into the checkboxes and a
 * one-column template grid, and SaveSettings writes the controls back. The duty-roster
 * auto-scheduling flag goes through ts_DataSetting_C. Two flags are read and written by section
 * and key through the settings service. The sick-return and minute-autocompletion flags travel
 * together in a PersoApplicationSettings object that m_settings holds between load and save.
 * Change-note templates are stored as a string array and shown one per grid row below a fixed
 * header row.
 */
namespace Jalbeno.Perso.Forms
{
   using System.Collections.Generic;
   using System.Windows.Forms;
   using Jalbeno.Core;
   using Jalbeno.Core.Configuration;
   using Jalbeno.Core.Settings;
   using Jalbeno.DataClasses;
   using Jalbeno.Perso.DutyRosterRelease;
   using Jalbeno.Perso.Forms.Properties;

   public partial class PersoSettingsPage : UserControl, IOptionsPage
    {
      #region Fields

      private readonly ISettingsService m_settingsService;
      /// <summary>
      /// Filled by LoadSettings and reused by SaveSettings, so any other values the stored object
      /// carries are saved back unchanged; it stays null when no stored settings were found.
      /// </summary>
      private PersoApplicationSettings m_settings;
      #endregion


      #region Constructors

      public PersoSettingsPage(ISettingsService settingsService)
      {
         m_settingsService = settingsService;
         InitializeComponent();
         // In design mode the grid is left as the designer built it, with no rows.
         if (DesignUtilities.InDesignMode)
            return;

         InitializeChangeNoteTemplatesGrid();
      }

      /// <summary>
      /// Row 0 becomes a fixed header row and column 0 a narrow fixed column; column 1 holds the
      /// template text, and users may add, edit and delete rows.
      /// </summary>
      private void InitializeChangeNoteTemplatesGrid()
      {
         fgChangeNoteTemplates.Cols.Count = 2;
         fgChangeNoteTemplates.Cols.Fixed = 1;
         fgChangeNoteTemplates.Rows.Count = 1;
         fgChangeNoteTemplates.Rows.Fixed = 1;

         fgChangeNoteTemplates.Cols[0].Width = 20;

         fgChangeNoteTemplates.Cols[1].Caption = "Text";
         fgChangeNoteTemplates.Cols[1].DataType = typeof(string);
         fgChangeNoteTemplates.Cols[1].Width = 300;

         fgChangeNoteTemplates.ShowCursor = true;
         fgChangeNoteTemplates.AllowAddNew = true;
         fgChangeNoteTemplates.AllowEditing = true;
         fgChangeNoteTemplates.AllowDelete = true;
      }

      #endregion

      #region IOptionsPage Members

      public int OrderIndex
      {
         get { return (100); }
      }

      public string PageCaption
      {
         get { return (Resources.PersoSettingsPage_PageCaption); }
      }

      public object OptionsControl
      {
         get { return (this); }
      }

      /// <summary>
      /// Each control is written to its own store, and the stored template list is replaced by the
      /// current grid contents.
      /// </summary>
      public void SaveSettings()
      {
         ts_DataSetting_C.SetGlobalSetting<bool>("DutyRoster", "AutoScheduleTasks", chkDienstplanAutoAufgaben.Checked);

         // When LoadSettings found no stored object, a new one is made so the two checkbox values
         // are still saved.
         if (m_settings == null)
         {
            m_settings = new PersoApplicationSettings();
         }
         m_settings.DisplaySickReturns = chkShowSickReturns.Checked;
         m_settings.AutoCompleteMinutes = chkAutocompleteMinutes.Checked;

         m_settingsService.SetGlobalSetting(new SettingsInfo {Section = "Perso", Key = "ShowFreeReportPeriodSelection"}, chkShowFreeReportPeriodSelection.Checked);
         m_settingsService.SetGlobalSetting(new SettingsInfo { Section = "Perso", Key = "PayOutBeforeFactor" }, chkPayOutBeforeFactor.Checked);

         m_settingsService.SetGlobalSetting(m_settings);

         var templatesSettings = new DutyRosterChangeNoteTemplatesSettings
         {
            ChangeNoteTemplates = GetChangeNoteTemplates().ToArray()
         };
         m_settingsService.SetGlobalSetting(templatesSettings);
      }

      private List<string> GetChangeNoteTemplates()
      {
         // Data rows start after the fixed and frozen rows. For example, with 1 fixed row, 0
         // frozen rows and Rows.Count 4, rows 1 to 3 are read.
         int firstRowIndex = fgChangeNoteTemplates.Rows.Fixed + fgChangeNoteTemplates.Rows.Frozen;
         var templates = new List<string>(fgChangeNoteTemplates.Rows.Count - firstRowIndex);
         for (int i = firstRowIndex;i<fgChangeNoteTemplates.Rows.Count;i++)
         {
            object dataObject = fgChangeNoteTemplates.GetData(i, 1);
            // Null cells and cells whose text is empty are skipped, so blank rows are dropped
            // rather than saved as empty templates.
            if (dataObject != null)
            {
               string data = dataObject.ToString();
               if (!string.IsNullOrEmpty(data))
               {
                  templates.Add(data);
               }
            }
         }
         return templates;
      }

      public void LoadSettings()
      {
         chkDienstplanAutoAufgaben.Checked = ts_DataSetting_C.GetGlobalSetting<bool>("DutyRoster", "AutoScheduleTasks", true);

         m_settings = m_settingsService.GetGlobalSetting<PersoApplicationSettings>();
         // With no stored settings, the two checkboxes backed by them keep their current
         // contents.
         if (m_settings != null)
         {
            chkShowSickReturns.Checked = m_settings.DisplaySickReturns;
            chkAutocompleteMinutes.Checked = m_settings.AutoCompleteMinutes;
         }

         // The section and key strings must match the ones in SaveSettings for the values to
         // round-trip.
         chkShowFreeReportPeriodSelection.Checked = m_settingsService.GetGlobalSetting<bool>(new SettingsInfo {Section = "Perso", Key = "ShowFreeReportPeriodSelection"});
         chkPayOutBeforeFactor.Checked = m_settingsService.GetGlobalSetting<bool>(new SettingsInfo { Section = "Perso", Key = "PayOutBeforeFactor" });

         var templatesSettings = m_settingsService.GetGlobalSetting<DutyRosterChangeNoteTemplatesSettings>();
         List<string> templates;
         // A missing settings object and a null array both lead to an empty grid.
         if (templatesSettings != null && templatesSettings.ChangeNoteTemplates != null)
         {
            templates = new List<string>(templatesSettings.ChangeNoteTemplates);
         }
         else
         {
            templates = new List<string>();
         }
         SetChangeNoteTemplates(templates);
      }

      private void SetChangeNoteTemplates(List<string> templates)
      {
         // Shrinking to the header row first clears cells left from an earlier load. Then one row
         // is made per template, plus one blank row at the end. For example, 3 templates give 5
         // rows: header row 0, templates in rows 1 to 3, and row 4 blank.
         fgChangeNoteTemplates.Rows.Count = 1;
         fgChangeNoteTemplates.Rows.Count = 2 + templates.Count;
         for (int i = 0; i < templates.Count; i++)
         {
            string template = templates[i];
            // The row offset of 1 skips the fixed header row; column 1 is the text column.
            fgChangeNoteTemplates.SetData(1 + i, 1, template);
         }
      }

      /// <summary>
      /// Returns false, unlike PersoUserSettingsPage, which returns true and stores through the
      /// user-setting calls.
      /// </summary>
      public bool IsUserSetting
      {
         get { return (false); }
      }

      public string Category
      {
         get { return (Resources.PersoSettingsPage_Category); }
      }

      #endregion
   }
}
