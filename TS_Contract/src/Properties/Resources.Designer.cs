namespace Jalbeno.Contract.Properties
{
    /// <summary>The string resources of TS_Contract.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Contract.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        internal static string AddressCityField_DisplayName
        {
            get { return ResourceManager.GetString("AddressCityField_DisplayName"); }
        }

        internal static string AddressCoField_DisplayName
        {
            get { return ResourceManager.GetString("AddressCoField_DisplayName"); }
        }

        internal static string AddressCountryField_DisplayName
        {
            get { return ResourceManager.GetString("AddressCountryField_DisplayName"); }
        }

        internal static string AddressStreetField_DisplayName
        {
            get { return ResourceManager.GetString("AddressStreetField_DisplayName"); }
        }

        internal static string AddressZipCodeField_DisplayName
        {
            get { return ResourceManager.GetString("AddressZipCodeField_DisplayName"); }
        }

        internal static string ArnoHrContractExport_Name
        {
            get { return ResourceManager.GetString("ArnoHrContractExport_Name"); }
        }

        internal static string BankAcccountBankNameField_DisplayName
        {
            get { return ResourceManager.GetString("BankAcccountBankNameField_DisplayName"); }
        }

        internal static string BankAccountBankCodeField_DisplayName
        {
            get { return ResourceManager.GetString("BankAccountBankCodeField_DisplayName"); }
        }

        internal static string BankAccountHolderField_DisplayName
        {
            get { return ResourceManager.GetString("BankAccountHolderField_DisplayName"); }
        }

        internal static string BankAccountIbanField_DisplayName
        {
            get { return ResourceManager.GetString("BankAccountIbanField_DisplayName"); }
        }

        internal static string BankAccountNumberField_DisplayName
        {
            get { return ResourceManager.GetString("BankAccountNumberField_DisplayName"); }
        }

        internal static string BankAccountSwiftField_DisplayName
        {
            get { return ResourceManager.GetString("BankAccountSwiftField_DisplayName"); }
        }

        internal static string BirthDateField_DisplayName
        {
            get { return ResourceManager.GetString("BirthDateField_DisplayName"); }
        }

        internal static string BirthPlaceField_DisplayName
        {
            get { return ResourceManager.GetString("BirthPlaceField_DisplayName"); }
        }

        internal static string CellPhoneNumberField_DisplayName
        {
            get { return ResourceManager.GetString("CellPhoneNumberField_DisplayName"); }
        }

        internal static string ContactViewService_DeleteContractConfirmation_Message
        {
            get { return ResourceManager.GetString("ContactViewService_DeleteContractConfirmation_Message"); }
        }

        internal static string ContactViewService_DeleteContractFailed_Message
        {
            get { return ResourceManager.GetString("ContactViewService_DeleteContractFailed_Message"); }
        }

        internal static string ContactViewService_UnknownErrorWhenDeletingContract_Message
        {
            get { return ResourceManager.GetString("ContactViewService_UnknownErrorWhenDeletingContract_Message"); }
        }

        internal static string ContractCostsField_DisplayName
        {
            get { return ResourceManager.GetString("ContractCostsField_DisplayName"); }
        }

        internal static string ContractExportJob_Description
        {
            get { return ResourceManager.GetString("ContractExportJob_Description"); }
        }

        internal static string ContractExportJob_GetArguments
        {
            get { return ResourceManager.GetString("ContractExportJob_GetArguments"); }
        }

        internal static string ContractExportJob_Name
        {
            get { return ResourceManager.GetString("ContractExportJob_Name"); }
        }

        internal static string ContractExportJob_NoExportFound_Error_Format
        {
            get { return ResourceManager.GetString("ContractExportJob_NoExportFound_Error_Format"); }
        }

        internal static string ContractNotificationService_SendNotification_NoSettingsMessage
        {
            get { return ResourceManager.GetString("ContractNotificationService_SendNotification_NoSettingsMessage"); }
        }

        internal static string ContractService_AskAndDeleteContract_Caption
        {
            get { return ResourceManager.GetString("ContractService_AskAndDeleteContract_Caption"); }
        }

        internal static string ContractService_AskAndDeleteContract_NoDeletePermission
        {
            get { return ResourceManager.GetString("ContractService_AskAndDeleteContract_NoDeletePermission"); }
        }

        internal static string ContractService_AskAndDeleteContract_OKText
        {
            get { return ResourceManager.GetString("ContractService_AskAndDeleteContract_OKText"); }
        }

        internal static string ContractService_AskAndDeleteContract_Text
        {
            get { return ResourceManager.GetString("ContractService_AskAndDeleteContract_Text"); }
        }

        internal static string ContractService_DeleteAttachmentsFailedMessage
        {
            get { return ResourceManager.GetString("ContractService_DeleteAttachmentsFailedMessage"); }
        }

        internal static string ContractService_GetDocumentsCheck_Message
        {
            get { return ResourceManager.GetString("ContractService_GetDocumentsCheck_Message"); }
        }

        internal static string ContractService_GetDocumentsCheck_Text
        {
            get { return ResourceManager.GetString("ContractService_GetDocumentsCheck_Text"); }
        }

        internal static string ContractService_GetRolesCheck_Text
        {
            get { return ResourceManager.GetString("ContractService_GetRolesCheck_Text"); }
        }

        internal static string ContractService_GetRolesCheck_WithDatesMessage
        {
            get { return ResourceManager.GetString("ContractService_GetRolesCheck_WithDatesMessage"); }
        }

        internal static string ContractService_GetRolesCheck_WithoutDatesMessage
        {
            get { return ResourceManager.GetString("ContractService_GetRolesCheck_WithoutDatesMessage"); }
        }

        internal static string ContractService_GetRosterEntriesCheck_CheckObject_Text
        {
            get { return ResourceManager.GetString("ContractService_GetRosterEntriesCheck_CheckObject_Text"); }
        }

        internal static string ContractService_GetRosterEntriesCheck_Message
        {
            get { return ResourceManager.GetString("ContractService_GetRosterEntriesCheck_Message"); }
        }

        internal static string ContractService_GetTimeAccountEntriesCheck_Message
        {
            get { return ResourceManager.GetString("ContractService_GetTimeAccountEntriesCheck_Message"); }
        }

        internal static string ContractService_GetTimeAccountEntriesCheck_Text
        {
            get { return ResourceManager.GetString("ContractService_GetTimeAccountEntriesCheck_Text"); }
        }

        internal static string ContractService_ValidateContract_BudgetContract_EndDate
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_BudgetContract_EndDate"); }
        }

        internal static string ContractService_ValidateContract_BudgetContract_NoCostCenter
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_BudgetContract_NoCostCenter"); }
        }

        internal static string ContractService_ValidateContract_BudgetContract_NoProduction
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_BudgetContract_NoProduction"); }
        }

        internal static string ContractService_ValidateContract_BudgetContract_NoSeason
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_BudgetContract_NoSeason"); }
        }

        internal static string ContractService_ValidateContract_BudgetContract_NoStartDate
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_BudgetContract_NoStartDate"); }
        }

        internal static string ContractService_ValidateContract_BudgetExceeded
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_BudgetExceeded"); }
        }

        internal static string ContractService_ValidateContract_BudgetExceededSaveAsRequest
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_BudgetExceededSaveAsRequest"); }
        }

        internal static string ContractService_ValidateContract_BudgetInfo
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_BudgetInfo"); }
        }

        internal static string ContractService_ValidateContract_BudgetInfocurrentContract
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_BudgetInfocurrentContract"); }
        }

        internal static string ContractService_ValidateContract_CalculationContractBudgetExceeded
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_CalculationContractBudgetExceeded"); }
        }

        internal static string ContractService_ValidateContract_ContractsWithState
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_ContractsWithState"); }
        }

        internal static string ContractService_ValidateContract_StartTimeGreaterThanEndTime
        {
            get { return ResourceManager.GetString("ContractService_ValidateContract_StartTimeGreaterThanEndTime"); }
        }

        internal static string ContractStatusField_DisplayName
        {
            get { return ResourceManager.GetString("ContractStatusField_DisplayName"); }
        }

        internal static string ContractTypeIdField_DisplayName
        {
            get { return ResourceManager.GetString("ContractTypeIdField_DisplayName"); }
        }

        internal static string ContractTypeNameField_DisplayName
        {
            get { return ResourceManager.GetString("ContractTypeNameField_DisplayName"); }
        }

        internal static string CsvContractExport_Description
        {
            get { return ResourceManager.GetString("CsvContractExport_Description"); }
        }

        internal static string CsvContractExport_Name
        {
            get { return ResourceManager.GetString("CsvContractExport_Name"); }
        }

        internal static string CurrentDateTimeField_DisplayName
        {
            get { return ResourceManager.GetString("CurrentDateTimeField_DisplayName"); }
        }

        internal static string DepartmentDefaultCostcenterNumberField_DisplayName
        {
            get { return ResourceManager.GetString("DepartmentDefaultCostcenterNumberField_DisplayName"); }
        }

        internal static string EffectiveCostCenterField_DisplayName
        {
            get { return ResourceManager.GetString("EffectiveCostCenterField_DisplayName"); }
        }

        internal static string EmailAddressField_DisplayName
        {
            get { return ResourceManager.GetString("EmailAddressField_DisplayName"); }
        }

        internal static string EndDateField_DisplayName
        {
            get { return ResourceManager.GetString("EndDateField_DisplayName"); }
        }

        internal static string FixedFieldLengthContractExport_Description
        {
            get { return ResourceManager.GetString("FixedFieldLengthContractExport_Description"); }
        }

        internal static string FixedFieldLengthContractExport_Name
        {
            get { return ResourceManager.GetString("FixedFieldLengthContractExport_Name"); }
        }

        internal static string FixedValueField_DisplayName
        {
            get { return ResourceManager.GetString("FixedValueField_DisplayName"); }
        }

        internal static string GenderField_DisplayName
        {
            get { return ResourceManager.GetString("GenderField_DisplayName"); }
        }

        internal static string HasEndField_DisplayName
        {
            get { return ResourceManager.GetString("HasEndField_DisplayName"); }
        }

        internal static string HasStartField_DisplayName
        {
            get { return ResourceManager.GetString("HasStartField_DisplayName"); }
        }

        internal static string InternalContractId_DisplayName
        {
            get { return ResourceManager.GetString("InternalContractId_DisplayName"); }
        }

        internal static string PersonPersonnelNoField_DisplayName
        {
            get { return ResourceManager.GetString("PersonPersonnelNoField_DisplayName"); }
        }

        internal static string PersonsNameField_DisplayName
        {
            get { return ResourceManager.GetString("PersonsNameField_DisplayName"); }
        }

        internal static string PhoneNumberField_DisplayName
        {
            get { return ResourceManager.GetString("PhoneNumberField_DisplayName"); }
        }

        internal static string PrintContractDocumentsBL_PrintDocumentFailed
        {
            get { return ResourceManager.GetString("PrintContractDocumentsBL_PrintDocumentFailed"); }
        }

        internal static string PrintContractDocumentsBL_TemplateForDocumentTypeNotSet
        {
            get { return ResourceManager.GetString("PrintContractDocumentsBL_TemplateForDocumentTypeNotSet"); }
        }

        internal static string PrintContractDocumentsBL_TemplateOfContractNotSet
        {
            get { return ResourceManager.GetString("PrintContractDocumentsBL_TemplateOfContractNotSet"); }
        }

        internal static string ProductionCostUnitField_DisplayName
        {
            get { return ResourceManager.GetString("ProductionCostUnitField_DisplayName"); }
        }

        internal static string ProductionCostUnitNameField_DisplayName
        {
            get { return ResourceManager.GetString("ProductionCostUnitNameField_DisplayName"); }
        }

        internal static string ProductionCostUnitNumberField_DisplayName
        {
            get { return ResourceManager.GetString("ProductionCostUnitNumberField_DisplayName"); }
        }

        internal static string SalaryLevelIdField_DisplayName
        {
            get { return ResourceManager.GetString("SalaryLevelIdField_DisplayName"); }
        }

        internal static string SalaryLevelNameField_DisplayName
        {
            get { return ResourceManager.GetString("SalaryLevelNameField_DisplayName"); }
        }

        internal static string SocialSecurityNumberCheckField_DisplayName
        {
            get { return ResourceManager.GetString("SocialSecurityNumberCheckField_DisplayName"); }
        }

        internal static string SocialSecurityNumberField_DisplayName
        {
            get { return ResourceManager.GetString("SocialSecurityNumberField_DisplayName"); }
        }

        internal static string StartDateField_DisplayName
        {
            get { return ResourceManager.GetString("StartDateField_DisplayName"); }
        }

        internal static string WorkingAreaIdField_DisplayName
        {
            get { return ResourceManager.GetString("WorkingAreaIdField_DisplayName"); }
        }

        internal static string WorkingAreaNameField_DisplayName
        {
            get { return ResourceManager.GetString("WorkingAreaNameField_DisplayName"); }
        }
    }
}
