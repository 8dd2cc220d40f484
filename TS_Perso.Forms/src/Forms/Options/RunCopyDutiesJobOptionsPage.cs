/*
 * Shows the settings of the copy-duties job as a global options page, using the inherited control
 * for editing. LoadSettings reads the stored settings, has JobTools turn them into job parameters,
 * and hands the enabled flag and the parameters to the control. SaveSettings builds a new settings
 * object from the control's current values and always writes it back through the settings service.
 */
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Extensions;
using Jalbeno.Perso.Forms.Properties;
using Jalbeno.Perso.Jobs;

// ReSharper disable once CheckNamespace
namespace Jalbeno.Perso.Forms.Options
{
    public class RunCopyDutiesJobOptionsPage : RunCopyDutiesJobOptionsControl, IOptionsPage
    {
        private readonly ISettingsService m_settingsService;

        public RunCopyDutiesJobOptionsPage(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
        }

        public int OrderIndex { get { return 100; } }

        public string PageCaption
        {
            get { return Resources.RunCopyDutiesJobOptionsPage_PageCaption; }
        }

        public object OptionsControl { get { return this; } }

        public void SaveSettings()
        {
            var settings = new RunCopyDutiesJobSettings();
            var jobParameters = JobParameters;
            // When the parameters are null or fail Validate, none of the fields are set, so a new
            // settings object with its default values is stored.
            if (null != jobParameters && jobParameters.Validate())
            {
                settings.Enabled = IsJobEnabled;
                settings.SourceId = jobParameters.Source.DienstplanEintragArtId;
                settings.TargetId = jobParameters.Target.DienstplanEintragArtId;
                // The departments are stored as one string, which JoinIdString builds from each
                // department's DienstplanArtenID.
                settings.DepartmentIds = jobParameters.Departments.JoinIdString(d => d.DienstplanArtenID);
                settings.MaxDaysCount = jobParameters.MaxDaysCount;
            }
            m_settingsService.SetGlobalSetting(settings);
        }

        public void LoadSettings()
		{
			var settings = m_settingsService.GetGlobalSetting<RunCopyDutiesJobSettings>();
            var jobParameters = JobTools.CreateCopyDutiesJobParameters(settings);
            // The job shows as enabled only if parameters could be built, settings exist and their
            // Enabled flag is set, so a missing setting shows as disabled.
            IsJobEnabled = null != jobParameters && null != settings && settings.Enabled;
            JobParameters = jobParameters;
        }


        /// <summary>
        /// The page is not per user, matching the SetGlobalSetting and GetGlobalSetting calls.
        /// </summary>
        public bool IsUserSetting { get { return false; } }

        public string Category
        {
            get { return Resources.RunCopyDutiesJobOptionsPage_Category; }
        }
    }
}
