namespace Jalbeno.Core.Forms.Properties
{
    /// <summary>The string resources of TS_Core.Forms.</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Core.Forms.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        public static string FilterTree_Ensemble
        {
            get { return ResourceManager.GetString("FilterTree_Ensemble"); }
        }

        public static string FilterTree_WithoutContract
        {
            get { return ResourceManager.GetString("FilterTree_WithoutContract"); }
        }

        public static string FilterTree_WithoutCostCenter
        {
            get { return ResourceManager.GetString("FilterTree_WithoutCostCenter"); }
        }

        public static string ActivityFilterControl_OpenOnly
        {
            get { return ResourceManager.GetString("ActivityFilterControl_OpenOnly"); }
        }

        public static string BudgetListPage_Period
        {
            get { return ResourceManager.GetString("BudgetListPage_Period"); }
        }

        public static string BudgetListPage_CostCenter
        {
            get { return ResourceManager.GetString("BudgetListPage_CostCenter"); }
        }

        public static string BudgetListPage_CostType
        {
            get { return ResourceManager.GetString("BudgetListPage_CostType"); }
        }

        public static string BudgetListPage_CostUnit
        {
            get { return ResourceManager.GetString("BudgetListPage_CostUnit"); }
        }

        public static string BudgetListPage_Account
        {
            get { return ResourceManager.GetString("BudgetListPage_Account"); }
        }

        public static string BudgetListPage_Description
        {
            get { return ResourceManager.GetString("BudgetListPage_Description"); }
        }

        public static string BudgetListPage_Value
        {
            get { return ResourceManager.GetString("BudgetListPage_Value"); }
        }

        public static string BudgetListPage_Blocked
        {
            get { return ResourceManager.GetString("BudgetListPage_Blocked"); }
        }

        public static string BudgetListPage_Unblocked
        {
            get { return ResourceManager.GetString("BudgetListPage_Unblocked"); }
        }

        public static string frmBudgetPerformances_ColumnTime_Caption
        {
            get { return ResourceManager.GetString("frmBudgetPerformances_ColumnTime_Caption"); }
        }

        public static string frmBudgetPerformances_ColumnSeatinPlan_Caption
        {
            get { return ResourceManager.GetString("frmBudgetPerformances_ColumnSeatinPlan_Caption"); }
        }

        public static string DutyRosterTools_ExportDutiesToCalendarFile_CalendarName
        {
            get { return ResourceManager.GetString("DutyRosterTools_ExportDutiesToCalendarFile_CalendarName"); }
        }

        public static string PrintProductionsBasicCast_ColRehearsalCaption
        {
            get { return ResourceManager.GetString("PrintProductionsBasicCast_ColRehearsalCaption"); }
        }

        public static string PrintProductionsBasicCast_ColRehersalTotal_Caption
        {
            get { return ResourceManager.GetString("PrintProductionsBasicCast_ColRehersalTotal_Caption"); }
        }

        public static string PrintProductionsBasicCast_ColShifts_Caption
        {
            get { return ResourceManager.GetString("PrintProductionsBasicCast_ColShifts_Caption"); }
        }

        public static string PrintProductionsBasicCast_ColUnderstudyRehearsal_Caption
        {
            get { return ResourceManager.GetString("PrintProductionsBasicCast_ColUnderstudyRehearsal_Caption"); }
        }

        public static string PrintProductionsBasicCast_CountOfRehearsalsColumn_Caption
        {
            get { return ResourceManager.GetString("PrintProductionsBasicCast_CountOfRehearsalsColumn_Caption"); }
        }

        public static string frmMABesetzung_SetCastToolStripItemText
        {
            get { return ResourceManager.GetString("frmMABesetzung_SetCastToolStripItemText"); }
        }

        public static string YearClose_CalculateAnniversaryDays_NoEntryDate
        {
            get { return ResourceManager.GetString("YearClose_CalculateAnniversaryDays_NoEntryDate"); }
        }

        public static string ctrlCostUnitWorkingTimReportSettings_CostUnit_NullText
        {
            get { return ResourceManager.GetString("ctrlCostUnitWorkingTimReportSettings_CostUnit_NullText"); }
        }

        public static string Program_DoUpdateFailed
        {
            get { return ResourceManager.GetString("Program_DoUpdateFailed"); }
        }

        public static string ContractExportFixedFieldLengthGeneralSettingsPage_Caption
        {
            get { return ResourceManager.GetString("ContractExportFixedFieldLengthGeneralSettingsPage_Caption"); }
        }

        public static string ContractExportFixedFieldMappingsPage_Caption
        {
            get { return ResourceManager.GetString("ContractExportFixedFieldMappingsPage_Caption"); }
        }

        public static string ContractExportGeneralSettingsControl_Caption
        {
            get { return ResourceManager.GetString("ContractExportGeneralSettingsControl_Caption"); }
        }

        public static string ContractService_GetRosterEntriesCheck_CanDelete
        {
            get { return ResourceManager.GetString("ContractService_GetRosterEntriesCheck_CanDelete"); }
        }

        public static string ContractService_GetTimeAccountEntriesCheck_Message_CanDelete
        {
            get { return ResourceManager.GetString("ContractService_GetTimeAccountEntriesCheck_Message_CanDelete"); }
        }

        public static string CreateContractExportProfileDialogController_DescriptionText
        {
            get { return ResourceManager.GetString("CreateContractExportProfileDialogController_DescriptionText"); }
        }

        public static string WorkVersionBasicDataControl_SelectPublisherWord
        {
            get { return ResourceManager.GetString("WorkVersionBasicDataControl_SelectPublisherWord"); }
        }

        public static string WorkVersionBasicDataPage_Caption
        {
            get { return ResourceManager.GetString("WorkVersionBasicDataPage_Caption"); }
        }

        public static string ctrlDataClassGrid_Count
        {
            get { return ResourceManager.GetString("ctrlDataClassGrid_Count"); }
        }

        public static string ctrlDataClassGrid_Print
        {
            get { return ResourceManager.GetString("ctrlDataClassGrid_Print"); }
        }

        public static string ctrlDataClassGrid_Save
        {
            get { return ResourceManager.GetString("ctrlDataClassGrid_Save"); }
        }

        public static string ctrlDataClassGrid_ValueRequired
        {
            get { return ResourceManager.GetString("ctrlDataClassGrid_ValueRequired"); }
        }

        public static string OrderListPage_Complement_Note
        {
            get { return ResourceManager.GetString("OrderListPage_Complement_Note"); }
        }

        public static string ContractBasicsControl_DefaultCostCenter
        {
            get { return ResourceManager.GetString("ContractBasicsControl_DefaultCostCenter"); }
        }

        public static string VCardParser_ApplyVCardData_DateOfBirthDifferentWarning
        {
            get { return ResourceManager.GetString("VCardParser_ApplyVCardData_DateOfBirthDifferentWarning"); }
        }

        public static string VCardParser_ApplyVCardData_WriteDetailsPermissionDeniedWarning
        {
            get { return ResourceManager.GetString("VCardParser_ApplyVCardData_WriteDetailsPermissionDeniedWarning"); }
        }

        public static string AccountValueValidationRuleConfigurationEditor_NullValuePrompt
        {
            get { return ResourceManager.GetString("AccountValueValidationRuleConfigurationEditor_NullValuePrompt"); }
        }

        public static string DutyRosterSumValueValidationRuleConfigurationEditor_NullValuePrompt
        {
            get { return ResourceManager.GetString("DutyRosterSumValueValidationRuleConfigurationEditor_NullValuePrompt"); }
        }

        public static string ctrlShiftYearView_AddBonus
        {
            get { return ResourceManager.GetString("ctrlShiftYearView_AddBonus"); }
        }

        public static string frmAddContract_CheckCommonConditionsBudgetProductionMissing_Message
        {
            get { return ResourceManager.GetString("frmAddContract_CheckCommonConditionsBudgetProductionMissing_Message"); }
        }

        public static string frmAddContract_CheckCommonConditionsCostCenterMissing_Message
        {
            get { return ResourceManager.GetString("frmAddContract_CheckCommonConditionsCostCenterMissing_Message"); }
        }

        public static string MonthEndClosingDialog_CloseMonthsText
        {
            get { return ResourceManager.GetString("MonthEndClosingDialog_CloseMonthsText"); }
        }

        public static string EmailParameterControl_UpdateParameter_ConvertImageUrlsFailed
        {
            get { return ResourceManager.GetString("EmailParameterControl_UpdateParameter_ConvertImageUrlsFailed"); }
        }

        public static string CalculateForcastReport_Area
        {
            get { return ResourceManager.GetString("CalculateForcastReport_Area"); }
        }

        public static string CalculateForcastReport_Caption
        {
            get { return ResourceManager.GetString("CalculateForcastReport_Caption"); }
        }

        public static string CalculateForecastReporBuilder_CellNote_Guest
        {
            get { return ResourceManager.GetString("CalculateForecastReporBuilder_CellNote_Guest"); }
        }

        public static string CalculateForecastReporBuilder_Header
        {
            get { return ResourceManager.GetString("CalculateForecastReporBuilder_Header"); }
        }

        public static string CalculateForecastReporBuilder_columnHeader_Duty
        {
            get { return ResourceManager.GetString("CalculateForecastReporBuilder_columnHeader_Duty"); }
        }

        public static string CalculateForecastReporBuilder_columnHeader_Guest
        {
            get { return ResourceManager.GetString("CalculateForecastReporBuilder_columnHeader_Guest"); }
        }

        public static string CalculateForecastReporBuilder_columnHeader_Production
        {
            get { return ResourceManager.GetString("CalculateForecastReporBuilder_columnHeader_Production"); }
        }

        public static string CalculateForecastReporBuilder_columnHeader_Sum
        {
            get { return ResourceManager.GetString("CalculateForecastReporBuilder_columnHeader_Sum"); }
        }

        public static string PerformanceListReportBuilder_HeaderText
        {
            get { return ResourceManager.GetString("PerformanceListReportBuilder_HeaderText"); }
        }

        public static string PerformanceListReportBuilder_NoDataText
        {
            get { return ResourceManager.GetString("PerformanceListReportBuilder_NoDataText"); }
        }

        public static string PerformanceListReport_Caption
        {
            get { return ResourceManager.GetString("PerformanceListReport_Caption"); }
        }

        public static string PerformanceListReport_NoDepartmentSelectedMessage
        {
            get { return ResourceManager.GetString("PerformanceListReport_NoDepartmentSelectedMessage"); }
        }

        public static string PerformanceListReport_NoWorkAreaSelectedMessage
        {
            get { return ResourceManager.GetString("PerformanceListReport_NoWorkAreaSelectedMessage"); }
        }
    }
}
