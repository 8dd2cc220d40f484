/*
 * Builds the settings pages for editing a wage data export profile and writes the edited provider
 * settings back when saving. GetAvailablePages must run before SaveChanges. It loads the profile's
 * XML settings, or a freshly resolved default instance, into one ExportProfileSettingsData object
 * that every returned page shares. SaveChanges then serializes that same object back into the
 * profile. The settings type and the page types are looked up by name at run time from the export
 * manager's info for the profile's provider.
 */
namespace Jalbeno.Perso.Forms.Export
{
    using System.Collections.Generic;
    using System.Linq;

    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Perso.Export;

    public class EditWageDataExportProfileController : IEditExportProfileController
    {
        private readonly IWageDataExportManager m_wageDataExportManager;

        /// <summary>
        /// Replaced on every GetAvailablePages call and shared by all pages it returns. SaveChanges
        /// reads its ExportProviderSettings, so this field is null until pages have been requested.
        /// </summary>
        private ExportProfileSettingsData m_settingsData;

        public EditWageDataExportProfileController(IWageDataExportManager wageDataExportManager)
        {
            m_wageDataExportManager = wageDataExportManager;
        }

        public IEnumerable<IExportProfileSettingsPage> GetAvailablePages(object profile)
        {
            ts_DataWageDataExportProfile pr = (ts_DataWageDataExportProfile)profile;
            m_settingsData = new ExportProfileSettingsData();
            m_settingsData.ExportProfile = pr;
            ExportInfo exInfo = m_wageDataExportManager.GetExportInfo(pr.ExportProvider);
            m_settingsData.ExportInfo = exInfo;

            if (exInfo.IsConfigurable)
            {
                string settingsTypeName = exInfo.SettingsTypeName;
                var settingsType = System.Type.GetType(settingsTypeName);
                object settings = null;

                // A null or empty stored string means nothing was saved, so deserialization is
                // skipped and a default instance is resolved below.
                if (!string.IsNullOrEmpty(pr.ExportProviderSettings))
                {
                    settings = ts_Serialization.DeserializeFromXmlString(settingsType, pr.ExportProviderSettings);
                }

                // Also reached if deserialization produced no object, so the pages always get a
                // settings instance when the provider is configurable.
                if (settings == null)
                {
                    settings = Core.InversionOfControl.Dependency.Resolve(settingsType);
                }

                m_settingsData.ExportProviderSettings = settings;
            }

            // Null here makes InitializePages fall back to the single general settings page.
            string[] pageTypes = null;

            if (exInfo.HasSettingsPages)
            {
                pageTypes = exInfo.SettingsPagesTypeNames.ToArray();
            }

            return InitializePages(pageTypes, m_settingsData);
        }

        private IEnumerable<IExportProfileSettingsPage> InitializePages(IEnumerable<string> pageTypes, ExportProfileSettingsData settingsData)
        {
            if (pageTypes == null)
            {
                return new IExportProfileSettingsPage[] { new GeneralSettingsPage() { SettingsData = settingsData } };
            }

            // Each type name goes through Type.GetType and the dependency container, and the cast
            // requires every configured page type to implement IWageDataExportProfileSettingsPage.
            // ToList creates the pages once, so each page gets the shared settings data
            // immediately rather than on every enumeration.
            var pages = pageTypes.Select(System.Type.GetType).Select(
                pageType =>
                {
                    var sp = (IWageDataExportProfileSettingsPage)Core.InversionOfControl.Dependency.Resolve(pageType);
                    sp.SettingsData = settingsData;
                    return sp;
                }).ToList();
            return pages;
        }

        public string GetExportName(object profile)
        {
            ts_DataWageDataExportProfile pr = (ts_DataWageDataExportProfile)profile;
            return pr.Name;
        }

        public string GetProviderName(object profile)
        {
            ts_DataWageDataExportProfile pr = (ts_DataWageDataExportProfile)profile;
            return pr.ExportProvider;
        }

        /// <summary>
        /// Undoes unsaved edits on the profile object only; the settings object held in
        /// m_settingsData is left unchanged.
        /// </summary>
        public void RejectChanges(object profile)
        {
            ts_DataWageDataExportProfile pr = (ts_DataWageDataExportProfile)profile;
            pr.RejectChanges();
        }

        public void SaveChanges(object profile)
        {
            ts_DataWageDataExportProfile pr = (ts_DataWageDataExportProfile)profile;
            var exInfo = m_wageDataExportManager.GetExportInfo(pr.ExportProvider);

            string settingsTypeName = exInfo.SettingsTypeName;

            // With no settings type name nothing is serialized, and the profile keeps its
            // previously stored provider settings string.
            if (!string.IsNullOrEmpty(settingsTypeName))
            {
                var settingsType = System.Type.GetType(settingsTypeName);
                // Writes the pages' edits back into the profile by serializing the shared settings
                // object as UTF-8 XML.
                var exportProviderSettings = ts_Serialization.SerializeToXmlString(settingsType, m_settingsData.ExportProviderSettings, System.Text.Encoding.UTF8);
                pr.ExportProviderSettings = exportProviderSettings;
            }

            pr.Save();
        }
    }
}
