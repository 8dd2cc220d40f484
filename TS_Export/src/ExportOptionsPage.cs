/*
 * Options page that edits global export settings: notification settings, the list of accounts used
 * for sending mail, and whether obsolete export providers are hidden. The editing control is built
 * lazily on first use. LoadSettings copies stored values into the control, and SaveSettings reads
 * them back out and writes them. IsUserSetting returns false, and all writes go through
 * SetGlobalSetting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Jalbeno.Framework;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.Core.Mailing;

namespace Jalbeno.Export
{
	internal class ExportOptionsPage : IOptionsPage
	{
        readonly ISettingsService m_settingsService;
        /// <summary>
        /// Created on the first access to Value, so the WinForms control is only built when the
        /// page is shown, loaded or saved.
        /// </summary>
        readonly Lazy<ExportOptionsControl> m_control;

        public ExportOptionsPage(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
            m_control = new Lazy<ExportOptionsControl>(() => new ExportOptionsControl());
        }

	    public int OrderIndex
        {
            get { return 140; }
	    }

        public string PageCaption
        {
            get { return Properties.Resources.ExportOptionsPage_PageCaption; }
        }

        public object OptionsControl
        {
            get { return m_control.Value; }
	    }

        public void SaveSettings()
        {
            var control = m_control.Value;
            try
            {
                // Commits pending edits in the control before Model and the other properties are
                // read, so a value still being edited is not lost.
                control.EndEdit();

                ExportNotificationSettings settingsModel = control.Model;
                // The three writes run one after another, so a failure in a later write leaves the
                // earlier ones stored.
                m_settingsService.SetGlobalSetting(settingsModel);

                List<SendMailAccount> sendEMailAccounts = control.SendMailAccounts;
                ts_DataSetting_C.SetGlobalSetting("Application",
                                               "SendMailAccounts",
                                               sendEMailAccounts);

                bool ignoreObsoleteExportClasses = control.IsHideObosleteExportProvidersChecked;
                ts_DataSetting_C.SetGlobalSetting("Export",
                                               "HideObsoleteExportProviders",
                                               ignoreObsoleteExportClasses);
            }
            catch (Exception ex)
            {
                // Failures are shown to the user under the page caption and are not rethrown to
                // the caller.
                Dependency.Resolve<IMessageService>().ShowError(ex.Message, PageCaption);
            }
        }

        public void LoadSettings()
        {
            // Falls back to an empty list when nothing is stored under this key.
            var sendMailAccountList = ts_DataSetting_C.GetGlobalSetting("Application",
                                                                     "SendMailAccounts",
                                                                     new List<SendMailAccount>());

            m_control.Value.SendMailAccounts = sendMailAccountList;

            // A missing stored model is replaced by a default instance before it is handed to the
            // control.
            ExportNotificationSettings settingsModel = m_settingsService.GetGlobalSetting<ExportNotificationSettings>() ??
                                              new ExportNotificationSettings();
            m_control.Value.Model = settingsModel;

            // Defaults to true, so obsolete providers stay hidden until the user unchecks the
            // option.
            bool ignoreObsoleteExportClasses = ts_DataSetting_C.GetGlobalSetting("Export",
                                                                     "HideObsoleteExportProviders",
                                                                     true);

            m_control.Value.IsHideObosleteExportProvidersChecked = ignoreObsoleteExportClasses;
        }

        public bool IsUserSetting
        {
            get { return false; }
	    }

        public string Category
        {
            get { return Properties.Resources.ExportOptionsPage_Category; }
	    }
	}
}
