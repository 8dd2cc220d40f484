namespace Jalbeno.Contract.Forms.Properties
{
    /// <summary>The string resources of TS_Contract.Forms.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Contract.Forms.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        internal static string ContractExportCsvGeneralSettingsPage_Caption
        {
            get { return ResourceManager.GetString("ContractExportCsvGeneralSettingsPage_Caption"); }
        }

        internal static string ContractExportCsvMappingsPage_Caption
        {
            get { return ResourceManager.GetString("ContractExportCsvMappingsPage_Caption"); }
        }

        internal static string ContractExportGeneralSettingsPage_ContractStatusNullValuePrompt
        {
            get { return ResourceManager.GetString("ContractExportGeneralSettingsPage_ContractStatusNullValuePrompt"); }
        }

        internal static string ContractExportGeneralSettingsPage_ContractStatusSelectAllCaption
        {
            get { return ResourceManager.GetString("ContractExportGeneralSettingsPage_ContractStatusSelectAllCaption"); }
        }

        internal static string ContractExportGeneralSettingsPage_NoContractStatusSelected
        {
            get { return ResourceManager.GetString("ContractExportGeneralSettingsPage_NoContractStatusSelected"); }
        }

        internal static string ContractExportGeneralSettingsPage_StartDateIsGreaterThanEndDate
        {
            get { return ResourceManager.GetString("ContractExportGeneralSettingsPage_StartDateIsGreaterThanEndDate"); }
        }

        internal static string ContractExportView_Category
        {
            get { return ResourceManager.GetString("ContractExportView_Category"); }
        }

        internal static string ContractExportView_CreateNewExportDefinition_NameAlreadyInUse
        {
            get { return ResourceManager.GetString("ContractExportView_CreateNewExportDefinition_NameAlreadyInUse"); }
        }

        internal static string ContractExportView_PageCaption
        {
            get { return ResourceManager.GetString("ContractExportView_PageCaption"); }
        }

        internal static string ContractValidationOptionPage_Category
        {
            get { return ResourceManager.GetString("ContractValidationOptionPage_Category"); }
        }

        internal static string ContractValidationOptionPage_PageCaption
        {
            get { return ResourceManager.GetString("ContractValidationOptionPage_PageCaption"); }
        }
    }
}
