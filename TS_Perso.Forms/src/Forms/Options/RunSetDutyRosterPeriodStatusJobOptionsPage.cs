using Jalbeno.Core.Configuration;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.Framework.Extensions;
using Jalbeno.Perso.Jobs;

namespace Jalbeno.Perso.Forms.Options
{
    /// <summary>
    /// Options page for the scheduled job that sets the status of duty-roster periods. It is a
    /// company setting and is shown at sort position 110.
    /// </summary>
    public class RunSetDutyRosterPeriodStatusJobOptionsPage : RunSetDutyRosterPeriodStatusJobOptionsControl ,IOptionsPage
    {
        private readonly ISettingsService m_settingsService;

        public RunSetDutyRosterPeriodStatusJobOptionsPage(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
        }

        public int OrderIndex
        {
            get
            {
                return 110;
            }
        }

        public string PageCaption
        {
            get
            {
                return Properties.Resources.RunSetDutyRosterPeriodStatusJobOptionsPage_PageCaption;
            }
        }

        public object OptionsControl
        {
            get
            {
                return this;
            }
        }


        public void SaveSettings()
        {
            // Starts from a fresh settings object. If the parameters are missing or invalid, these
            // default settings are stored, replacing the earlier values.
            var jobSettings = new RunSetDutyRosterPeriodStatusJobSettings();
            var jobParameters = JobParameters;

            if (jobParameters != null && jobParameters.Validate())
            {
                jobSettings.Enabled = IsJobEnabled;
                jobSettings.NewStatusId = jobParameters.NewStatus.StatusID;
                jobSettings.PassedNumberOfDays = jobParameters.PassedNumberOfDays;
                // The required current statuses are stored as a single id string built with
                // JoinIdString.
                jobSettings.RequiredCurrentStatusIds = jobParameters.RequiredCurrentStatus.JoinIdString(s => s.StatusID);
            }

            m_settingsService.SetGlobalSetting(jobSettings);
        }

        /// <summary>
        /// Called when the options page should load its values in the DetailsControl from the neccessary data source ( i.e. database, settings.. )
        /// </summary>
        public void LoadSettings()
        {
            var jobSettings = m_settingsService.GetGlobalSetting<RunSetDutyRosterPeriodStatusJobSettings>();
            var jobParameters = JobTools.CreateSetDutyRosterPeriodStatusJobParameters(jobSettings);

            // The job is shown as enabled only when settings exist, are enabled, and could be
            // turned into parameters. Missing or unusable settings show it as disabled.
            IsJobEnabled = jobParameters != null && jobSettings != null && jobSettings.Enabled;
            JobParameters = jobParameters;
        }

        /// <summary>Determines whether this setting is an user setting, or a company setting. 
        ///          The Array for items in the page are set correspondingly ( content of UserSettings or the DetailControl from the CompanySettings ). </summary>
        public bool IsUserSetting
        {
            get
            {
                return false;
            }
        }

        public string Category
        {
            get
            {
                  return Properties.Resources.RunSetDutyRosterPeriodStatusJobOptionsPage_Category;
            }
        }
    }
}
