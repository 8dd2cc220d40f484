/*
 * Provides the controllers behind the create and edit dialogs for contract export profiles. The
 * create controller only supplies its description text to a generic base. The edit controller must
 * have GetAvailablePages called before SaveChanges. GetAvailablePages loads the profile's
 * settings, either by deserializing the stored XML or by resolving a fresh instance. It then hands
 * one shared data object to every settings page it builds. SaveChanges writes that object's
 * settings back into the profile as a UTF-8 XML string.
 */
using System;
using System.Linq;
using Jalbeno.Contract.Export;
using Jalbeno.Contract.Forms.Export;
using Jalbeno.Core;
using Jalbeno.Core.Export;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Contract.Forms.Export
{
    [Jalbeno.Framework.Annotations.UsedImplicitlyAttribute]
    public class CreateContractExportProfileDialogController : ManagedCreateExportProfileDialogControllerBase<IContractExportManager, IContractExport>
    {
        public CreateContractExportProfileDialogController(IContractExportManager contractExportManager)
            : base(contractExportManager)
        {
        }

        public override string DescriptionText
        {
            get { return Core.Forms.Properties.Resources.CreateContractExportProfileDialogController_DescriptionText; }
        }
    }

    public class EditContractExportProfileController : IEditExportProfileController
    {
        private readonly IContractExportManager m_contractExportManager;
        /// <summary>
        /// Set by GetAvailablePages, shared by reference with every page so their edits land here,
        /// and read by SaveChanges. It is null until GetAvailablePages has run.
        /// </summary>
        private ContractExportDefinitionData m_profileData;

        public EditContractExportProfileController(IContractExportManager contractExportManager)
        {
            m_contractExportManager = contractExportManager;
        }

        public System.Collections.Generic.IEnumerable<IExportProfileSettingsPage> GetAvailablePages(object profile)
        {
            // Throws InvalidCastException if profile is not a ContractExportDefinition.
            ContractExportDefinition profileTyped = (ContractExportDefinition)profile;
            m_profileData = new ContractExportDefinitionData
                                {
                                    ExportDefinition = profileTyped,
                                    Settings = GetSettings(profileTyped)
                                };

            var info = m_contractExportManager.GetExportInfo(profileTyped.ContractExportId);
            // A null list makes InitializePages return an empty array, so exports without pages
            // get no tabs.
            var pages = info.HasSettingsPages
                ? info.SettingsPagesTypeNames
                : null;

            return InitializePages(pages, m_profileData);
        }

        private System.Collections.Generic.IEnumerable<IExportProfileSettingsPage> InitializePages(
            System.Collections.Generic.IEnumerable<string> pageTypes,
            ContractExportDefinitionData profileData)
        {
            if (pageTypes == null)
            {
                return new IExportProfileSettingsPage[] { };
            }

            // Each type name becomes a Type and is resolved as a page, and every page receives the
            // same profileData instance. ToList builds the pages once here rather than on each
            // enumeration.
            var exportPages = pageTypes
                .Select(Type.GetType)
                .Select(pageType =>
                            {
                                var page = (IContractExportProfileSettingsPage)Dependency.Resolve(pageType);
                                page.ProfileData = profileData;
                                return page;
                            })
                .ToList();

            return exportPages;
        }

        private object GetSettings(ContractExportDefinition exportDefinition)
        {
            var exportInfo = m_contractExportManager.GetExportInfo(exportDefinition.ContractExportId);
            // Non-configurable exports get null settings, which makes SaveChanges leave the stored
            // Settings string untouched.
            if (exportInfo.IsConfigurable == false) return null;

            var settingsTypeName = exportInfo.SettingsTypeName;
            var settingsType = Type.GetType(settingsTypeName);
            object result = null;

            if (!string.IsNullOrEmpty(exportDefinition.Settings))
            {
                result = ts_Serialization.DeserializeFromXmlString(settingsType, exportDefinition.Settings);
            }

            // Falls back to a resolved default instance when nothing is stored or deserialization
            // yields null.
            if (result == null)
            {
                result = Dependency.Resolve(settingsType);
            }

            return result;
        }

        public string GetExportName(object profile)
        {
            ContractExportDefinition profileTyped = (ContractExportDefinition)profile;
            return profileTyped.Name;
        }

        public string GetProviderName(object profile)
        {
            ContractExportDefinition profileTyped = (ContractExportDefinition)profile;
            return profileTyped.ContractExportId;
        }

        /// <summary>
        /// Does nothing; pending edits stay in m_profileData until the next GetAvailablePages
        /// replaces it.
        /// </summary>
        public void RejectChanges(object exportProfile)
        {
        }

        public void SaveChanges(object exportProfile)
        {
            ContractExportDefinition profileTyped = (ContractExportDefinition)exportProfile;
            if (m_profileData.Settings != null)
            {
                // The export is resolved by the profile's id, and its AdditionalSettingsType
                // drives serialization, while GetSettings deserialized with the SettingsTypeName
                // from the export info.
                var export = Dependency.Resolve<IContractExport>(profileTyped.ContractExportId);
                profileTyped.Settings = ts_Serialization.SerializeToXmlString(export.AdditionalSettingsType, m_profileData.Settings, System.Text.Encoding.UTF8);
            }
        }

    }
}
