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

        public static string MonthEndClosingDialog_CloseMonthsText
        {
            get { return ResourceManager.GetString("MonthEndClosingDialog_CloseMonthsText"); }
        }

        public static string EmailParameterControl_UpdateParameter_ConvertImageUrlsFailed
        {
            get { return ResourceManager.GetString("EmailParameterControl_UpdateParameter_ConvertImageUrlsFailed"); }
        }
    }
}
