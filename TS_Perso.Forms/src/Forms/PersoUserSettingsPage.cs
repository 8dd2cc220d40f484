/*
 * Options page for the per-user copy of the sick-return and minute-autocompletion flags, stored
 * through the settings service's user-setting calls. LoadSettings keeps the loaded
 * PersoApplicationSettings in m_settings and fills both checkboxes from it. SaveSettings writes
 * the checkboxes back into that same object before storing it.
 */
namespace Jalbeno.Perso.Forms
{
   using System.Windows.Forms;
   using Jalbeno.Core.Configuration;
   using Jalbeno.Core.Settings;
   using Jalbeno.Framework;
   using Jalbeno.Perso.Forms.Properties;

   public partial class PersoUserSettingsPage : UserControl, IOptionsPage
    {
      #region Fields

      private readonly ISettingsService m_settingsService;
      private PersoApplicationSettings m_settings;

      #endregion


      #region Constructors

      public PersoUserSettingsPage(ISettingsService settingsService)
      {
         Requires.NotNull(settingsService, "settingsService");
         m_settingsService = settingsService;
         InitializeComponent();
      }

      #endregion

      #region IOptionsPage Members

      public void SaveSettings()
      {
         // If LoadSettings has not run or found no user settings, nothing is stored and the
         // checkbox states are discarded.
         if (m_settings == null)
            return;

         m_settings.DisplaySickReturns = chkShowSickReturns.Checked;
         m_settings.AutoCompleteMinutes = chkAutocompleteMinutes.Checked;

         m_settingsService.SetUserSetting(m_settings);
      }

      public void LoadSettings()
      {
         // When this returns null, the checkboxes keep their current states.
         m_settings = m_settingsService.GetUserSetting<PersoApplicationSettings>(false);
         if (m_settings != null)
         {
            chkShowSickReturns.Checked = m_settings.DisplaySickReturns;
            chkAutocompleteMinutes.Checked = m_settings.AutoCompleteMinutes;
         }
      }

      public int OrderIndex
      {
         get { return (110); }
      }

      public string PageCaption
      {
         get { return (Resources.PersoUserSettingsPage_PageCaption); }
      }

      public object OptionsControl
      {
         get { return (this); }
      }

      public bool IsUserSetting
      {
         get { return (true); }
      }

      public string Category
      {
         get { return (Resources.PersoUserSettingsPage_Category); }
      }

      #endregion
   }
}
