namespace Jalbeno.Contact.Forms.Properties
{
    /// <summary>The string resources of TS_Contact.Forms.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Contact.Forms.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        internal static string AddressplanCaption
        {
            get { return ResourceManager.GetString("AddressplanCaption"); }
        }

        internal static string ContactImportConfigurationDialog_ColumnFieldNameInFile_Caption
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_ColumnFieldNameInFile_Caption"); }
        }

        internal static string ContactImportConfigurationDialog_ColumnImportEmptyValues_Caption
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_ColumnImportEmptyValues_Caption"); }
        }

        internal static string ContactImportConfigurationDialog_ColumnIsIdentity_Caption
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_ColumnIsIdentity_Caption"); }
        }

        internal static string ContactImportConfigurationDialog_ColumnSystemFieldId_Caption
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_ColumnSystemFieldId_Caption"); }
        }

        internal static string ContactImportConfigurationDialog_ImportDataFailed
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_ImportDataFailed"); }
        }

        internal static string ContactImportConfigurationDialog_ImportFileFilter
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_ImportFileFilter"); }
        }

        internal static string ContactImportConfigurationDialog_ImportSettingsFileFilter
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_ImportSettingsFileFilter"); }
        }

        internal static string ContactImportConfigurationDialog_PleaseSelectPrompt
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_PleaseSelectPrompt"); }
        }

        internal static string ContactImportConfigurationDialog_SaveSettingsVerificationFailed
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_SaveSettingsVerificationFailed"); }
        }

        internal static string ContactImportConfigurationDialog_VerificationOfSettingsFailed
        {
            get { return ResourceManager.GetString("ContactImportConfigurationDialog_VerificationOfSettingsFailed"); }
        }

        internal static string ContractTypeFilterControl_Caption
        {
            get { return ResourceManager.GetString("ContractTypeFilterControl_Caption"); }
        }

        internal static string DebitReportFormulaSettings_TimeAccountIds_DisplayName
        {
            get { return ResourceManager.GetString("DebitReportFormulaSettings_TimeAccountIds_DisplayName"); }
        }

        internal static string DebitReportFormulaSettings_ToStringFormat
        {
            get { return ResourceManager.GetString("DebitReportFormulaSettings_ToStringFormat"); }
        }

        internal static string NewAddressPlanColumnsPage_PageCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanColumnsPage_PageCaption"); }
        }

        internal static string NewAddressPlanColumnsPage_PageDescription
        {
            get { return ResourceManager.GetString("NewAddressPlanColumnsPage_PageDescription"); }
        }

        internal static string NewAddressPlanCopyPage_PageCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanCopyPage_PageCaption"); }
        }

        internal static string NewAddressPlanCopyPage_PageDescription
        {
            get { return ResourceManager.GetString("NewAddressPlanCopyPage_PageDescription"); }
        }

        internal static string NewAddressPlanFilterPage_PageCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanFilterPage_PageCaption"); }
        }

        internal static string NewAddressPlanFilterPage_PageDescription
        {
            get { return ResourceManager.GetString("NewAddressPlanFilterPage_PageDescription"); }
        }

        internal static string NewAddressPlanHeaderSettingsPage_EnterNameError
        {
            get { return ResourceManager.GetString("NewAddressPlanHeaderSettingsPage_EnterNameError"); }
        }

        internal static string NewAddressPlanHeaderSettingsPage_PageCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanHeaderSettingsPage_PageCaption"); }
        }

        internal static string NewAddressPlanHeaderSettingsPage_PageDescription
        {
            get { return ResourceManager.GetString("NewAddressPlanHeaderSettingsPage_PageDescription"); }
        }

        internal static string NewAddressPlanStartPage_PageCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanStartPage_PageCaption"); }
        }

        internal static string NewAddressPlanStartPage_PageDescription
        {
            get { return ResourceManager.GetString("NewAddressPlanStartPage_PageDescription"); }
        }

        internal static string NewAddressPlanSummaryPage_NextFinishCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanSummaryPage_NextFinishCaption"); }
        }

        internal static string NewAddressPlanSummaryPage_PageCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanSummaryPage_PageCaption"); }
        }

        internal static string NewAddressPlanSummaryPage_PageDescription
        {
            get { return ResourceManager.GetString("NewAddressPlanSummaryPage_PageDescription"); }
        }

        internal static string NewAddressPlanTools_BirthdayCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_BirthdayCaption"); }
        }

        internal static string NewAddressPlanTools_CityCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_CityCaption"); }
        }

        internal static string NewAddressPlanTools_ColumnFax_Caption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_ColumnFax_Caption"); }
        }

        internal static string NewAddressPlanTools_ColumnMail_Caption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_ColumnMail_Caption"); }
        }

        internal static string NewAddressPlanTools_ColumnMobilePhone_Caption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_ColumnMobilePhone_Caption"); }
        }

        internal static string NewAddressPlanTools_ColumnPhone_Caption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_ColumnPhone_Caption"); }
        }

        internal static string NewAddressPlanTools_ColumnPhone_CommercialAppendix
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_ColumnPhone_CommercialAppendix"); }
        }

        internal static string NewAddressPlanTools_ColumnPhone_PrivateAppendix
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_ColumnPhone_PrivateAppendix"); }
        }

        internal static string NewAddressPlanTools_FirstnameCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_FirstnameCaption"); }
        }

        internal static string NewAddressPlanTools_LastnameCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_LastnameCaption"); }
        }

        internal static string NewAddressPlanTools_RoleCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_RoleCaption"); }
        }

        internal static string NewAddressPlanTools_StreetCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_StreetCaption"); }
        }

        internal static string NewAddressPlanTools_TitleCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_TitleCaption"); }
        }

        internal static string NewAddressPlanTools_ZipCodeCaption
        {
            get { return ResourceManager.GetString("NewAddressPlanTools_ZipCodeCaption"); }
        }

        internal static string QualificationFilterControl_Caption
        {
            get { return ResourceManager.GetString("QualificationFilterControl_Caption"); }
        }

        internal static string ctrlAddressPlan_AllOwner_NullText
        {
            get { return ResourceManager.GetString("ctrlAddressPlan_AllOwner_NullText"); }
        }

        internal static string ctrlAddressPlan_DeletePlanCaption
        {
            get { return ResourceManager.GetString("ctrlAddressPlan_DeletePlanCaption"); }
        }

        internal static string ctrlAddressPlan_DeletePlanQuestion
        {
            get { return ResourceManager.GetString("ctrlAddressPlan_DeletePlanQuestion"); }
        }

        internal static string ctrlAddressPlan_InitializeComboBoxes_NoFilter
        {
            get { return ResourceManager.GetString("ctrlAddressPlan_InitializeComboBoxes_NoFilter"); }
        }

        internal static string ctrlAddressPlan_InitializeComboBoxes_ProductionNullValue
        {
            get { return ResourceManager.GetString("ctrlAddressPlan_InitializeComboBoxes_ProductionNullValue"); }
        }

        internal static string frmAddressPlanSettings_Colum_FontSize_Caption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_Colum_FontSize_Caption"); }
        }

        internal static string frmAddressPlanSettings_Column_Caption_Caption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_Column_Caption_Caption"); }
        }

        internal static string frmAddressPlanSettings_Column_Composite_Caption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_Column_Composite_Caption"); }
        }

        internal static string frmAddressPlanSettings_Column_ContentPath_Caption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_Column_ContentPath_Caption"); }
        }

        internal static string frmAddressPlanSettings_Column_Content_Caption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_Column_Content_Caption"); }
        }

        internal static string frmAddressPlanSettings_Column_PrintIfEmpty_Caption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_Column_PrintIfEmpty_Caption"); }
        }

        internal static string frmAddressPlanSettings_Column_Sort_Caption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_Column_Sort_Caption"); }
        }

        internal static string frmAddressPlanSettings_Column_Width_Caption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_Column_Width_Caption"); }
        }

        internal static string frmAddressPlanSettings_EditAddressplanCaption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_EditAddressplanCaption"); }
        }

        internal static string frmAddressPlanSettings_GridCols_ConditionalFormattingCaption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_GridCols_ConditionalFormattingCaption"); }
        }

        internal static string frmAddressPlanSettings_GridCols_FontCaption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_GridCols_FontCaption"); }
        }

        internal static string frmAddressPlanSettings_NewAddressplanCaption
        {
            get { return ResourceManager.GetString("frmAddressPlanSettings_NewAddressplanCaption"); }
        }
    }
}
