namespace Jalbeno.Perso.Properties
{
    /// <summary>The string resources of TS_Perso.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Perso.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AbsencesAccountsReport_Account
        {
            get { return ResourceManager.GetString("AbsencesAccountsReport_Account", Culture); }
        }

        internal static string AbsencesAccountsReport_Difference
        {
            get { return ResourceManager.GetString("AbsencesAccountsReport_Difference", Culture); }
        }

        internal static string AbsencesAccountsReport_Entitlement
        {
            get { return ResourceManager.GetString("AbsencesAccountsReport_Entitlement", Culture); }
        }

        internal static string AbsencesAccountsReport_Name
        {
            get { return ResourceManager.GetString("AbsencesAccountsReport_Name", Culture); }
        }

        internal static string AbsencesAccountsReport_PageHeader
        {
            get { return ResourceManager.GetString("AbsencesAccountsReport_PageHeader", Culture); }
        }

        internal static string AbsencesAccountsReport_Planned
        {
            get { return ResourceManager.GetString("AbsencesAccountsReport_Planned", Culture); }
        }

        internal static string AbsencesAccountsReport_Sum
        {
            get { return ResourceManager.GetString("AbsencesAccountsReport_Sum", Culture); }
        }

        internal static string AbsenteeismManager_LockedRangeQuestion
        {
            get { return ResourceManager.GetString("AbsenteeismManager_LockedRangeQuestion", Culture); }
        }

        internal static string AbsenteeismManager_RigRangeQuestion
        {
            get { return ResourceManager.GetString("AbsenteeismManager_RigRangeQuestion", Culture); }
        }

        internal static string AccountValueValidationRuleConfiguration_ConfigurationInformation
        {
            get { return ResourceManager.GetString("AccountValueValidationRuleConfiguration_ConfigurationInformation", Culture); }
        }

        internal static string AccountValueValidationRule_DisplayName
        {
            get { return ResourceManager.GetString("AccountValueValidationRule_DisplayName", Culture); }
        }

        internal static string AmountField_DisplayName
        {
            get { return ResourceManager.GetString("AmountField_DisplayName", Culture); }
        }

        internal static string AmountOrNumHoursField_DisplayName
        {
            get { return ResourceManager.GetString("AmountOrNumHoursField_DisplayName", Culture); }
        }

        internal static string BuehnenGruppe_GroupedStages_Caption
        {
            get { return ResourceManager.GetString("BuehnenGruppe_GroupedStages_Caption", Culture); }
        }

        internal static string C1Helper_NoDataForText
        {
            get { return ResourceManager.GetString("C1Helper_NoDataForText", Culture); }
        }

        internal static string C1Helper_PageFooterState
        {
            get { return ResourceManager.GetString("C1Helper_PageFooterState", Culture); }
        }

        internal static string CopyDutiesJob_Description
        {
            get { return ResourceManager.GetString("CopyDutiesJob_Description", Culture); }
        }

        internal static string CopyDutiesJob_Name
        {
            get { return ResourceManager.GetString("CopyDutiesJob_Name", Culture); }
        }

        internal static string CashCommandCreator_NoCostCenterFormat
        {
            get { return ResourceManager.GetString("CashCommandCreator_NoCostCenterFormat", Culture); }
        }

        internal static string CostCenterNumberField_DisplayName
        {
            get { return ResourceManager.GetString("CostCenterNumberField_DisplayName", Culture); }
        }

        internal static string DayOffLabeler_NextWeekPrefix
        {
            get { return ResourceManager.GetString("DayOffLabeler_NextWeekPrefix", Culture); }
        }

        internal static string DayOffLabeler_PreviousWeekPrefix
        {
            get { return ResourceManager.GetString("DayOffLabeler_PreviousWeekPrefix", Culture); }
        }

        internal static string DienstExporter_InvalidPersonellNumber
        {
            get { return ResourceManager.GetString("DienstExporter_InvalidPersonellNumber", Culture); }
        }

        internal static string DienstplanEintragArt_CheckColsed
        {
            get { return ResourceManager.GetString("DienstplanEintragArt_CheckColsed", Culture); }
        }

        internal static string DienstplanEintragArt_Check_MissingEntrys
        {
            get { return ResourceManager.GetString("DienstplanEintragArt_Check_MissingEntrys", Culture); }
        }

        internal static string DienstplanManager_CheckWorkingTimein24h
        {
            get { return ResourceManager.GetString("DienstplanManager_CheckWorkingTimein24h", Culture); }
        }

        internal static string DienstplanManager_Contract
        {
            get { return ResourceManager.GetString("DienstplanManager_Contract", Culture); }
        }

        internal static string DienstplanManager_GetBonusDeleteMessage
        {
            get { return ResourceManager.GetString("DienstplanManager_GetBonusDeleteMessage", Culture); }
        }

        internal static string DienstplanManager_GetToolTip_ContractPeriod
        {
            get { return ResourceManager.GetString("DienstplanManager_GetToolTip_ContractPeriod", Culture); }
        }

        internal static string DienstplanManager_GetToolTip_From
        {
            get { return ResourceManager.GetString("DienstplanManager_GetToolTip_From", Culture); }
        }

        internal static string DienstplanManager_GetToolTip_Permanent
        {
            get { return ResourceManager.GetString("DienstplanManager_GetToolTip_Permanent", Culture); }
        }

        internal static string DienstplanManager_GetToolTip_Production
        {
            get { return ResourceManager.GetString("DienstplanManager_GetToolTip_Production", Culture); }
        }

        internal static string DienstplanManager_GetToolTip_Until
        {
            get { return ResourceManager.GetString("DienstplanManager_GetToolTip_Until", Culture); }
        }

        internal static string DienstplanManager_LoadBonusesFailed
        {
            get { return ResourceManager.GetString("DienstplanManager_LoadBonusesFailed", Culture); }
        }

        internal static string DienstplanManager_PerformRejectFailedError
        {
            get { return ResourceManager.GetString("DienstplanManager_PerformRejectFailedError", Culture); }
        }

        internal static string DienstplanManager_PersonalNo
        {
            get { return ResourceManager.GetString("DienstplanManager_PersonalNo", Culture); }
        }

        internal static string DienstplanManager_Position
        {
            get { return ResourceManager.GetString("DienstplanManager_Position", Culture); }
        }

        internal static string DienstplanManager_RestPeriodOnFreeDayRuleBrokenError
        {
            get { return ResourceManager.GetString("DienstplanManager_RestPeriodOnFreeDayRuleBrokenError", Culture); }
        }

        internal static string DienstplanManager_RestPeriodRuleBrokenError
        {
            get { return ResourceManager.GetString("DienstplanManager_RestPeriodRuleBrokenError", Culture); }
        }

        internal static string DienstplanSum_AKDaysBerlin_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_AKDaysBerlin_Description", Culture); }
        }

        internal static string DienstplanSum_AktUrlaub_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_AktUrlaub_Description", Culture); }
        }

        internal static string DienstplanSum_AzDoppelWoche_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_AzDoppelWoche_Description", Culture); }
        }

        internal static string DienstplanSum_Doppeldienste_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Doppeldienste_Description", Culture); }
        }

        internal static string DienstplanSum_Dreiteiler_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Dreiteiler_Description", Culture); }
        }

        internal static string DienstplanSum_Feiertage_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Feiertage_Description", Culture); }
        }

        internal static string DienstplanSum_FreieTage_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_FreieTage_Description", Culture); }
        }

        internal static string DienstplanSum_Fruehschicht_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Fruehschicht_Description", Culture); }
        }

        internal static string DienstplanSum_FruehschichtvH_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_FruehschichtvH_Description", Culture); }
        }

        internal static string DienstplanSum_GeteilterDienstDW_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_GeteilterDienstDW_Description", Culture); }
        }

        internal static string DienstplanSum_JahrAz_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_JahrAz_Description", Culture); }
        }

        internal static string DienstplanSum_Jubilee_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Jubilee_Description", Culture); }
        }

        internal static string DienstplanSum_Mittelschichten_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Mittelschichten_Description", Culture); }
        }

        internal static string DienstplanSum_MittelschichtvH_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_MittelschichtvH_Description", Culture); }
        }

        internal static string DienstplanSum_MoAz_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_MoAz_Description", Culture); }
        }

        internal static string DienstplanSum_Nachtschichten_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Nachtschichten_Description", Culture); }
        }

        internal static string DienstplanSum_NachtschichtenvH_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_NachtschichtenvH_Description", Culture); }
        }

        internal static string DienstplanSum_PlusMinus_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_PlusMinus_Description", Culture); }
        }

        internal static string DienstplanSum_SaTage_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_SaTage_Description", Culture); }
        }

        internal static string DienstplanSum_ShortFree_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_ShortFree_Description", Culture); }
        }

        internal static string DienstplanSum_SoTage_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_SoTage_Description", Culture); }
        }

        internal static string DienstplanSum_Spaetschichten_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Spaetschichten_Description", Culture); }
        }

        internal static string DienstplanSum_SpaetschichtenvH_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_SpaetschichtenvH_Description", Culture); }
        }

        internal static string DienstplanSum_Urlaub_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Urlaub_Description", Culture); }
        }

        internal static string DienstplanSum_WeeksInfoText
        {
            get { return ResourceManager.GetString("DienstplanSum_WeeksInfoText", Culture); }
        }

        internal static string DienstplanSum_WoAz_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_WoAz_Description", Culture); }
        }

        internal static string DienstplanSum_Wochenende_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_Wochenende_Description", Culture); }
        }

        internal static string DienstplanSum_WorkSo_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_WorkSo_Description", Culture); }
        }

        internal static string DienstplanSum_YearDebitDays_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_YearDebitDays_Description", Culture); }
        }

        internal static string DienstplanSum_YearDebitHours_Description
        {
            get { return ResourceManager.GetString("DienstplanSum_YearDebitHours_Description", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_CopyDutiesFailed
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_CopyDutiesFailed", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_NoExpectedStatus
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_NoExpectedStatus", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_NoMatchingWorkflow
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_NoMatchingWorkflow", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_NoReleaseModel
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_NoReleaseModel", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_NotificationMessage
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_NotificationMessage", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_NotificationSubject
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_NotificationSubject", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_SaveOfPeriodFailed
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_SaveOfPeriodFailed", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_SendingNotificationFailed
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_SendingNotificationFailed", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_SendingNotificationFailed2
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_SendingNotificationFailed2", Culture); }
        }

        internal static string DutyRosterReleaseService_SetPeriodStatus_StatusAlreadySet
        {
            get { return ResourceManager.GetString("DutyRosterReleaseService_SetPeriodStatus_StatusAlreadySet", Culture); }
        }

        internal static string DutyRosterSumValueValidationRuleConfiguration_ConfigurationInformation
        {
            get { return ResourceManager.GetString("DutyRosterSumValueValidationRuleConfiguration_ConfigurationInformation", Culture); }
        }

        internal static string DutyRosterSumValueValidationRule_DisplayName
        {
            get { return ResourceManager.GetString("DutyRosterSumValueValidationRule_DisplayName", Culture); }
        }

        internal static string DutyRosterViewPeriod_BuildMonthBasedCaption_PluralPhrase
        {
            get { return ResourceManager.GetString("DutyRosterViewPeriod_BuildMonthBasedCaption_PluralPhrase", Culture); }
        }

        internal static string DutyRosterViewPeriod_BuildMonthBasedCaption_SingularPhrase
        {
            get { return ResourceManager.GetString("DutyRosterViewPeriod_BuildMonthBasedCaption_SingularPhrase", Culture); }
        }

        internal static string DutyRosterViewPeriod_BuildWeekBasedCaption_PluralPhrase
        {
            get { return ResourceManager.GetString("DutyRosterViewPeriod_BuildWeekBasedCaption_PluralPhrase", Culture); }
        }

        internal static string DutyRosterViewPeriod_BuildWeekBasedCaption_SingularPhrase
        {
            get { return ResourceManager.GetString("DutyRosterViewPeriod_BuildWeekBasedCaption_SingularPhrase", Culture); }
        }

        internal static string ExportWageDataTask_EmailSubject
        {
            get { return ResourceManager.GetString("ExportWageDataTask_EmailSubject", Culture); }
        }

        internal static string ExportWageDataTask_ExportProviderNotFound
        {
            get { return ResourceManager.GetString("ExportWageDataTask_ExportProviderNotFound", Culture); }
        }

        internal static string GarlatorLohnartExporter_ErrorText_InvalidPersonnelNumber
        {
            get { return ResourceManager.GetString("GarlatorLohnartExporter_ErrorText_InvalidPersonnelNumber", Culture); }
        }

        internal static string GarlatorLohnartExporter_ProgressText_ExportingDataForPerson
        {
            get { return ResourceManager.GetString("GarlatorLohnartExporter_ProgressText_ExportingDataForPerson", Culture); }
        }

        internal static string GarlatorLohnartExporter_ProgressText_LoadingData
        {
            get { return ResourceManager.GetString("GarlatorLohnartExporter_ProgressText_LoadingData", Culture); }
        }

        internal static string HolidayBalanceService_GetHolidayBalance_Forward
        {
            get { return ResourceManager.GetString("HolidayBalanceService_GetHolidayBalance_Forward", Culture); }
        }

        internal static string InfoTypeField_DisplayName
        {
            get { return ResourceManager.GetString("InfoTypeField_DisplayName", Culture); }
        }

        internal static string LohnartExporter_InvalidPersonellNumber
        {
            get { return ResourceManager.GetString("LohnartExporter_InvalidPersonellNumber", Culture); }
        }

        internal static string MonatsabschlussManager_SaveFailedMessage
        {
            get { return ResourceManager.GetString("MonatsabschlussManager_SaveFailedMessage", Culture); }
        }

        internal static string NumHoursField_DisplayName
        {
            get { return ResourceManager.GetString("NumHoursField_DisplayName", Culture); }
        }

        internal static string Personnel
        {
            get { return ResourceManager.GetString("Personnel", Culture); }
        }

        internal static string PersonnelNumberField_DisplayName
        {
            get { return ResourceManager.GetString("PersonnelNumberField_DisplayName", Culture); }
        }

        internal static string PlanActualReport_ColumnActualCaption
        {
            get { return ResourceManager.GetString("PlanActualReport_ColumnActualCaption", Culture); }
        }

        internal static string PlanActualReport_ColumnDateCaption
        {
            get { return ResourceManager.GetString("PlanActualReport_ColumnDateCaption", Culture); }
        }

        internal static string PlanActualReport_ColumnPersonCaption
        {
            get { return ResourceManager.GetString("PlanActualReport_ColumnPersonCaption", Culture); }
        }

        internal static string PlanActualReport_ColumnPlanCaption
        {
            get { return ResourceManager.GetString("PlanActualReport_ColumnPlanCaption", Culture); }
        }

        internal static string PlanActualReport_Name
        {
            get { return ResourceManager.GetString("PlanActualReport_Name", Culture); }
        }

        internal static string PlanActualReport_Sum
        {
            get { return ResourceManager.GetString("PlanActualReport_Sum", Culture); }
        }

        internal static string PlanActualReport_SumDiff
        {
            get { return ResourceManager.GetString("PlanActualReport_SumDiff", Culture); }
        }

        internal static string PlanActualReport_TotalSumDiff
        {
            get { return ResourceManager.GetString("PlanActualReport_TotalSumDiff", Culture); }
        }

        internal static string PrintDailyRoster_DailyScheduleDefaultFileName
        {
            get { return ResourceManager.GetString("PrintDailyRoster_DailyScheduleDefaultFileName", Culture); }
        }

        internal static string PrintDailyRoster_DocumentHeaderText
        {
            get { return ResourceManager.GetString("PrintDailyRoster_DocumentHeaderText", Culture); }
        }

        internal static string RapportCostUnitWorkingTime_CalendarWeekFormat
        {
            get { return ResourceManager.GetString("RapportCostUnitWorkingTime_CalendarWeekFormat", Culture); }
        }

        internal static string RapportCostUnitWorkingTime_Header
        {
            get { return ResourceManager.GetString("RapportCostUnitWorkingTime_Header", Culture); }
        }

        internal static string RapportCostUnitWorkingTime_Name
        {
            get { return ResourceManager.GetString("RapportCostUnitWorkingTime_Name", Culture); }
        }

        internal static string RapportCostUnitWorkingTime_RemoveContractsWithoutPermission
        {
            get { return ResourceManager.GetString("RapportCostUnitWorkingTime_RemoveContractsWithoutPermission", Culture); }
        }

        internal static string RapportCostUnitWorkingTime_SumText
        {
            get { return ResourceManager.GetString("RapportCostUnitWorkingTime_SumText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_CostUnitOrBonusText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_CostUnitOrBonusText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_DateText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_DateText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_DayText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_DayText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_DebitText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_DebitText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_GetRowColFunction_EmployeeText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_GetRowColFunction_EmployeeText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_GetRowColFunction_TempsText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_GetRowColFunction_TempsText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_Header
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_Header", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_NoCostUnitText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_NoCostUnitText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_NoTemplateForRapportSet
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_NoTemplateForRapportSet", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_ReportName
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_ReportName", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_SetTemplateInMasterdata
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_SetTemplateInMasterdata", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_SuText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_SuText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_SumPerCostUnitOrBonusText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_SumPerCostUnitOrBonusText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_SumText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_SumText", Culture); }
        }

        internal static string RapportExtraPayPerCostUnit_ValueText
        {
            get { return ResourceManager.GetString("RapportExtraPayPerCostUnit_ValueText", Culture); }
        }

        internal static string RapportFormelZulagenTaeglich_GetRestPeriod_NoteFormat
        {
            get { return ResourceManager.GetString("RapportFormelZulagenTaeglich_GetRestPeriod_NoteFormat", Culture); }
        }

        internal static string RapportFormelZulagenTaeglich_GetUntimelyBreak_OverlappingShiftsError
        {
            get { return ResourceManager.GetString("RapportFormelZulagenTaeglich_GetUntimelyBreak_OverlappingShiftsError", Culture); }
        }

        internal static string RapportMonthSumPrint_CorrectionColCaption
        {
            get { return ResourceManager.GetString("RapportMonthSumPrint_CorrectionColCaption", Culture); }
        }

        internal static string RapportMonthSumPrint_PayColCaption
        {
            get { return ResourceManager.GetString("RapportMonthSumPrint_PayColCaption", Culture); }
        }

        internal static string RapportMonthSumPrint_PersonalNameText
        {
            get { return ResourceManager.GetString("RapportMonthSumPrint_PersonalNameText", Culture); }
        }

        internal static string RapportMonthSumPrint_PersonalNoText
        {
            get { return ResourceManager.GetString("RapportMonthSumPrint_PersonalNoText", Culture); }
        }

        internal static string RapportMonthSumPrint_ReportName
        {
            get { return ResourceManager.GetString("RapportMonthSumPrint_ReportName", Culture); }
        }

        internal static string RapportPrint_AccountCaption
        {
            get { return ResourceManager.GetString("RapportPrint_AccountCaption", Culture); }
        }

        internal static string RapportPrint_AccountingColCaption
        {
            get { return ResourceManager.GetString("RapportPrint_AccountingColCaption", Culture); }
        }

        internal static string RapportPrint_CWDebitInformationText
        {
            get { return ResourceManager.GetString("RapportPrint_CWDebitInformationText", Culture); }
        }

        internal static string RapportPrint_CarriedForwardCaption
        {
            get { return ResourceManager.GetString("RapportPrint_CarriedForwardCaption", Culture); }
        }

        internal static string RapportPrint_ClosedText
        {
            get { return ResourceManager.GetString("RapportPrint_ClosedText", Culture); }
        }

        internal static string RapportPrint_CorrectionCaption
        {
            get { return ResourceManager.GetString("RapportPrint_CorrectionCaption", Culture); }
        }

        internal static string RapportPrint_CountText
        {
            get { return ResourceManager.GetString("RapportPrint_CountText", Culture); }
        }

        internal static string RapportPrint_CreditCaption
        {
            get { return ResourceManager.GetString("RapportPrint_CreditCaption", Culture); }
        }

        internal static string RapportPrint_DateColCaption
        {
            get { return ResourceManager.GetString("RapportPrint_DateColCaption", Culture); }
        }

        internal static string RapportPrint_DayColCaption
        {
            get { return ResourceManager.GetString("RapportPrint_DayColCaption", Culture); }
        }

        internal static string RapportPrint_DebitInformationText
        {
            get { return ResourceManager.GetString("RapportPrint_DebitInformationText", Culture); }
        }

        internal static string RapportPrint_FactorCaption
        {
            get { return ResourceManager.GetString("RapportPrint_FactorCaption", Culture); }
        }

        internal static string RapportPrint_LastShiftHeaderText
        {
            get { return ResourceManager.GetString("RapportPrint_LastShiftHeaderText", Culture); }
        }

        internal static string RapportPrint_ManuelWorkTimeText
        {
            get { return ResourceManager.GetString("RapportPrint_ManuelWorkTimeText", Culture); }
        }

        internal static string RapportPrint_NotClosedText
        {
            get { return ResourceManager.GetString("RapportPrint_NotClosedText", Culture); }
        }

        internal static string RapportPrint_NotPlanedDaysText
        {
            get { return ResourceManager.GetString("RapportPrint_NotPlanedDaysText", Culture); }
        }

        internal static string RapportPrint_PayOutCaption
        {
            get { return ResourceManager.GetString("RapportPrint_PayOutCaption", Culture); }
        }

        internal static string RapportPrint_PersonalNoColCaption
        {
            get { return ResourceManager.GetString("RapportPrint_PersonalNoColCaption", Culture); }
        }

        internal static string RapportPrint_ReportName
        {
            get { return ResourceManager.GetString("RapportPrint_ReportName", Culture); }
        }

        internal static string RapportPrint_ShiftHeaderText
        {
            get { return ResourceManager.GetString("RapportPrint_ShiftHeaderText", Culture); }
        }

        internal static string RapportPrint_State
        {
            get { return ResourceManager.GetString("RapportPrint_State", Culture); }
        }

        internal static string RapportPrint_SumText
        {
            get { return ResourceManager.GetString("RapportPrint_SumText", Culture); }
        }

        internal static string RapportPrint_SupervisorCaption
        {
            get { return ResourceManager.GetString("RapportPrint_SupervisorCaption", Culture); }
        }

        internal static string RapportPrint_WageTypeCaption
        {
            get { return ResourceManager.GetString("RapportPrint_WageTypeCaption", Culture); }
        }

        internal static string RapportPrint_WithoutBreakText
        {
            get { return ResourceManager.GetString("RapportPrint_WithoutBreakText", Culture); }
        }

        internal static string RapportTotalSumPrint_PersonalNameColCaption
        {
            get { return ResourceManager.GetString("RapportTotalSumPrint_PersonalNameColCaption", Culture); }
        }

        internal static string RapportTotalSumPrint_PersonalNo
        {
            get { return ResourceManager.GetString("RapportTotalSumPrint_PersonalNo", Culture); }
        }

        internal static string RapportTotalSumPrint_ReportName
        {
            get { return ResourceManager.GetString("RapportTotalSumPrint_ReportName", Culture); }
        }

        internal static string RosterDocumentBuilder_AppendTableHeader_BankHolidayColCaption
        {
            get { return ResourceManager.GetString("RosterDocumentBuilder_AppendTableHeader_BankHolidayColCaption", Culture); }
        }

        internal static string RosterDocumentBuilder_AppendTableHeader_PlusMinusColCaption
        {
            get { return ResourceManager.GetString("RosterDocumentBuilder_AppendTableHeader_PlusMinusColCaption", Culture); }
        }

        internal static string RosterDocumentBuilder_AppendTableHeader_WeekPlusMinusColCaption
        {
            get { return ResourceManager.GetString("RosterDocumentBuilder_AppendTableHeader_WeekPlusMinusColCaption", Culture); }
        }

        internal static string RosterDocumentBuilder_AppendTableHeader_debitColCaption
        {
            get { return ResourceManager.GetString("RosterDocumentBuilder_AppendTableHeader_debitColCaption", Culture); }
        }

        internal static string RosterDocumentBuilder_AppendTableHeader_sumColCaption
        {
            get { return ResourceManager.GetString("RosterDocumentBuilder_AppendTableHeader_sumColCaption", Culture); }
        }

        internal static string RosterDocumentBuilder_AppendTableHeader_vacationColCaption
        {
            get { return ResourceManager.GetString("RosterDocumentBuilder_AppendTableHeader_vacationColCaption", Culture); }
        }

        internal static string RosterDocumentBuilder_Caption
        {
            get { return ResourceManager.GetString("RosterDocumentBuilder_Caption", Culture); }
        }

        internal static string RosterDocumentBuilder_TemplateNotFoundError
        {
            get { return ResourceManager.GetString("RosterDocumentBuilder_TemplateNotFoundError", Culture); }
        }

        internal static string SetDutyRosterPeriodStatusJob_Description
        {
            get { return ResourceManager.GetString("SetDutyRosterPeriodStatusJob_Description", Culture); }
        }

        internal static string SetDutyRosterPeriodStatusJob_Name
        {
            get { return ResourceManager.GetString("SetDutyRosterPeriodStatusJob_Name", Culture); }
        }

        internal static string SpielplanManager_GroupedGuestStages_Caption
        {
            get { return ResourceManager.GetString("SpielplanManager_GroupedGuestStages_Caption", Culture); }
        }

        internal static string SuAKDaysBerlin_Caption
        {
            get { return ResourceManager.GetString("SuAKDaysBerlin_Caption", Culture); }
        }

        internal static string SuAZ_Actual
        {
            get { return ResourceManager.GetString("SuAZ_Actual", Culture); }
        }

        internal static string SuAZ_Caption
        {
            get { return ResourceManager.GetString("SuAZ_Caption", Culture); }
        }

        internal static string SuAz_Debit
        {
            get { return ResourceManager.GetString("SuAz_Debit", Culture); }
        }

        internal static string SuFreeAccount_Info
        {
            get { return ResourceManager.GetString("SuFreeAccount_Info", Culture); }
        }

        internal static string SuJubilee_Info
        {
            get { return ResourceManager.GetString("SuJubilee_Info", Culture); }
        }

        internal static string SuSchichtlage_EarlyShift
        {
            get { return ResourceManager.GetString("SuSchichtlage_EarlyShift", Culture); }
        }

        internal static string SuSchichtlage_Evening
        {
            get { return ResourceManager.GetString("SuSchichtlage_Evening", Culture); }
        }

        internal static string SuSchichtlage_Midday
        {
            get { return ResourceManager.GetString("SuSchichtlage_Midday", Culture); }
        }

        internal static string SuSchichtlage_Morning
        {
            get { return ResourceManager.GetString("SuSchichtlage_Morning", Culture); }
        }

        internal static string SuSchichtlage_Night
        {
            get { return ResourceManager.GetString("SuSchichtlage_Night", Culture); }
        }

        internal static string SuShortFree_Caption
        {
            get { return ResourceManager.GetString("SuShortFree_Caption", Culture); }
        }

        internal static string SuShortFree_Info
        {
            get { return ResourceManager.GetString("SuShortFree_Info", Culture); }
        }

        internal static string SuTage_SuFreeAccount_Caption
        {
            get { return ResourceManager.GetString("SuTage_SuFreeAccount_Caption", Culture); }
        }

        internal static string SuTage_SuFreeFt_Caption
        {
            get { return ResourceManager.GetString("SuTage_SuFreeFt_Caption", Culture); }
        }

        internal static string SuTage_SuFreeSa_Caption
        {
            get { return ResourceManager.GetString("SuTage_SuFreeSa_Caption", Culture); }
        }

        internal static string SuTage_SuFreeSo_Caption
        {
            get { return ResourceManager.GetString("SuTage_SuFreeSo_Caption", Culture); }
        }

        internal static string SuTage_SuFreeWe_Caption
        {
            get { return ResourceManager.GetString("SuTage_SuFreeWe_Caption", Culture); }
        }

        internal static string SuTage_SuFree_Caption
        {
            get { return ResourceManager.GetString("SuTage_SuFree_Caption", Culture); }
        }

        internal static string SuTage_SuGt_Caption
        {
            get { return ResourceManager.GetString("SuTage_SuGt_Caption", Culture); }
        }

        internal static string SuTage_SuSick_Caption
        {
            get { return ResourceManager.GetString("SuTage_SuSick_Caption", Culture); }
        }

        internal static string SuUeberStd_Caption
        {
            get { return ResourceManager.GetString("SuUeberStd_Caption", Culture); }
        }

        internal static string SuUeberStd_Closed
        {
            get { return ResourceManager.GetString("SuUeberStd_Closed", Culture); }
        }

        internal static string SuUeberStd_ClosedSums
        {
            get { return ResourceManager.GetString("SuUeberStd_ClosedSums", Culture); }
        }

        internal static string SuUeberStd_Entitlement
        {
            get { return ResourceManager.GetString("SuUeberStd_Entitlement", Culture); }
        }

        internal static string SuUeberStd_Planed
        {
            get { return ResourceManager.GetString("SuUeberStd_Planed", Culture); }
        }

        internal static string SuYearDebitDays_Caption
        {
            get { return ResourceManager.GetString("SuYearDebitDays_Caption", Culture); }
        }

        internal static string SuYearDebitHours_Caption
        {
            get { return ResourceManager.GetString("SuYearDebitHours_Caption", Culture); }
        }

        internal static string SuZeitkonten_Caption
        {
            get { return ResourceManager.GetString("SuZeitkonten_Caption", Culture); }
        }

        internal static string SuZeitkonten_CarriedForward
        {
            get { return ResourceManager.GetString("SuZeitkonten_CarriedForward", Culture); }
        }

        internal static string SuZeitkonten_Correction
        {
            get { return ResourceManager.GetString("SuZeitkonten_Correction", Culture); }
        }

        internal static string SuZeitkonten_Demand
        {
            get { return ResourceManager.GetString("SuZeitkonten_Demand", Culture); }
        }

        internal static string SuZeitkonten_Rest
        {
            get { return ResourceManager.GetString("SuZeitkonten_Rest", Culture); }
        }

        internal static string SuZeitkonten_Taken
        {
            get { return ResourceManager.GetString("SuZeitkonten_Taken", Culture); }
        }

        internal static string Su_Jubilee_Caption
        {
            get { return ResourceManager.GetString("Su_Jubilee_Caption", Culture); }
        }

        internal static string TelvalixExportProvider_ProgressText_DataIsLoading
        {
            get { return ResourceManager.GetString("TelvalixExportProvider_ProgressText_DataIsLoading", Culture); }
        }

        internal static string TelvalixExportProvider_ProgressText_WriteData
        {
            get { return ResourceManager.GetString("TelvalixExportProvider_ProgressText_WriteData", Culture); }
        }

        internal static string TelvalixExportProvider_RosterDataLogHeader
        {
            get { return ResourceManager.GetString("TelvalixExportProvider_RosterDataLogHeader", Culture); }
        }

        internal static string TelvalixExportProvider_WageDataLogHeader
        {
            get { return ResourceManager.GetString("TelvalixExportProvider_WageDataLogHeader", Culture); }
        }

        internal static string TimeAccountReport_Caption
        {
            get { return ResourceManager.GetString("TimeAccountReport_Caption", Culture); }
        }

        internal static string TimeAccountReport_TableColumnHeater_Entitlement
        {
            get { return ResourceManager.GetString("TimeAccountReport_TableColumnHeater_Entitlement", Culture); }
        }

        internal static string TimeAccountReport_TableColumnHeater_ForwardUntil
        {
            get { return ResourceManager.GetString("TimeAccountReport_TableColumnHeater_ForwardUntil", Culture); }
        }

        internal static string TimeAccountReport_TableColumnHeater_Name
        {
            get { return ResourceManager.GetString("TimeAccountReport_TableColumnHeater_Name", Culture); }
        }

        internal static string TimeAccountReport_TableColumnHeater_PersonelNo
        {
            get { return ResourceManager.GetString("TimeAccountReport_TableColumnHeater_PersonelNo", Culture); }
        }

        internal static string TimeAccountReport_TableColumnHeater_Rest
        {
            get { return ResourceManager.GetString("TimeAccountReport_TableColumnHeater_Rest", Culture); }
        }

        internal static string TimeAccountReport_TableColumnHeater_Sum
        {
            get { return ResourceManager.GetString("TimeAccountReport_TableColumnHeater_Sum", Culture); }
        }

        internal static string TimeAccountReport_TableColumnHeater_WeekWorkingTime
        {
            get { return ResourceManager.GetString("TimeAccountReport_TableColumnHeater_WeekWorkingTime", Culture); }
        }

        internal static string UrlaubsReport_NoEntryFoundText
        {
            get { return ResourceManager.GetString("UrlaubsReport_NoEntryFoundText", Culture); }
        }

        internal static string UrlaubsReport_PageHeaderFormat
        {
            get { return ResourceManager.GetString("UrlaubsReport_PageHeaderFormat", Culture); }
        }

        internal static string UrlaubsReport_ReportName
        {
            get { return ResourceManager.GetString("UrlaubsReport_ReportName", Culture); }
        }

        internal static string UrlaubsReport_VacationSumFormat
        {
            get { return ResourceManager.GetString("UrlaubsReport_VacationSumFormat", Culture); }
        }

        internal static string ValidityPeriodField_DisplayName
        {
            get { return ResourceManager.GetString("ValidityPeriodField_DisplayName", Culture); }
        }

        internal static string WageTypeField_DisplayName
        {
            get { return ResourceManager.GetString("WageTypeField_DisplayName", Culture); }
        }

        internal static string WorkingHoursReport_Caption
        {
            get { return ResourceManager.GetString("WorkingHoursReport_Caption", Culture); }
        }

        internal static string WorkingHoursReport_HourlyWageColumnCaption
        {
            get { return ResourceManager.GetString("WorkingHoursReport_HourlyWageColumnCaption", Culture); }
        }

        internal static string WorkingHoursReport_HoursColumnCaption
        {
            get { return ResourceManager.GetString("WorkingHoursReport_HoursColumnCaption", Culture); }
        }

        internal static string WorkingHoursReport_PersonColumnCaption
        {
            get { return ResourceManager.GetString("WorkingHoursReport_PersonColumnCaption", Culture); }
        }

        internal static string WorkingHoursReport_SumFormat
        {
            get { return ResourceManager.GetString("WorkingHoursReport_SumFormat", Culture); }
        }

        internal static string WorkingHoursReport_TotalSum
        {
            get { return ResourceManager.GetString("WorkingHoursReport_TotalSum", Culture); }
        }

        internal static string WorkingHoursReport_WageColumnCaption
        {
            get { return ResourceManager.GetString("WorkingHoursReport_WageColumnCaption", Culture); }
        }

        internal static string WorkingTimeMonthReport_CarriedForwardCaption
        {
            get { return ResourceManager.GetString("WorkingTimeMonthReport_CarriedForwardCaption", Culture); }
        }

        internal static string WorkingTimeMonthReport_FromMonthValueText
        {
            get { return ResourceManager.GetString("WorkingTimeMonthReport_FromMonthValueText", Culture); }
        }

        internal static string WorkingTimeMonthReport_FromTimeAccountText
        {
            get { return ResourceManager.GetString("WorkingTimeMonthReport_FromTimeAccountText", Culture); }
        }

        internal static string WorkingTimeMonthReport_PerMonthText
        {
            get { return ResourceManager.GetString("WorkingTimeMonthReport_PerMonthText", Culture); }
        }

        internal static string WorkingTimeMonthReport_RedMeensCorrection
        {
            get { return ResourceManager.GetString("WorkingTimeMonthReport_RedMeensCorrection", Culture); }
        }

        internal static string WorkingTimeMonthReport_ReportName
        {
            get { return ResourceManager.GetString("WorkingTimeMonthReport_ReportName", Culture); }
        }

        internal static string WorkingTimeMonthReport_SumColCaption
        {
            get { return ResourceManager.GetString("WorkingTimeMonthReport_SumColCaption", Culture); }
        }

        internal static string WorkingTimeMonthReport_SumRowCaption
        {
            get { return ResourceManager.GetString("WorkingTimeMonthReport_SumRowCaption", Culture); }
        }

        internal static string WorkingTimeMonthReport_TotalSumRowCaption
        {
            get { return ResourceManager.GetString("WorkingTimeMonthReport_TotalSumRowCaption", Culture); }
        }

        internal static string YearClose_CalculateAnniversaryDays_CheckSettingsText
        {
            get { return ResourceManager.GetString("YearClose_CalculateAnniversaryDays_CheckSettingsText", Culture); }
        }

        internal static string YearClose_CalculateAnniversaryDays_CheckSettings_MessageText
        {
            get { return ResourceManager.GetString("YearClose_CalculateAnniversaryDays_CheckSettings_MessageText", Culture); }
        }

        internal static string YearClose_DepartmentsClosedInformation
        {
            get { return ResourceManager.GetString("YearClose_DepartmentsClosedInformation", Culture); }
        }

        internal static string YearClose_DepartmentsNotClosedInformation
        {
            get { return ResourceManager.GetString("YearClose_DepartmentsNotClosedInformation", Culture); }
        }

        internal static string YearClose_HandicappedLeaveDays
        {
            get { return ResourceManager.GetString("YearClose_HandicappedLeaveDays", Culture); }
        }

        internal static string YearClose_HolidayDebitCalculatedForAllEmployees
        {
            get { return ResourceManager.GetString("YearClose_HolidayDebitCalculatedForAllEmployees", Culture); }
        }

        internal static string YearClose_HolidayDebitCalculatedForSomeEmployees
        {
            get { return ResourceManager.GetString("YearClose_HolidayDebitCalculatedForSomeEmployees", Culture); }
        }

        internal static string YearClose_HolidayDebitNotCalculatedInfo
        {
            get { return ResourceManager.GetString("YearClose_HolidayDebitNotCalculatedInfo", Culture); }
        }

        internal static string YearClose_HolidayDebitNotCalculatedMissingBirthday
        {
            get { return ResourceManager.GetString("YearClose_HolidayDebitNotCalculatedMissingBirthday", Culture); }
        }

        internal static string YearClose_ShowCheckDialog_Caption
        {
            get { return ResourceManager.GetString("YearClose_ShowCheckDialog_Caption", Culture); }
        }

        internal static string YearClose_ShowCheckDialog_OkTextFormat
        {
            get { return ResourceManager.GetString("YearClose_ShowCheckDialog_OkTextFormat", Culture); }
        }

        internal static string YearClose_ShowCheckDialog_Text
        {
            get { return ResourceManager.GetString("YearClose_ShowCheckDialog_Text", Culture); }
        }

        internal static string YearClose_SpecialLeaveDays
        {
            get { return ResourceManager.GetString("YearClose_SpecialLeaveDays", Culture); }
        }

        internal static string ZyklusManager_DoPlaningQuestion
        {
            get { return ResourceManager.GetString("ZyklusManager_DoPlaningQuestion", Culture); }
        }

        internal static string ZyklusManager_Entries
        {
            get { return ResourceManager.GetString("ZyklusManager_Entries", Culture); }
        }

        internal static string ZyklusManager_Entry
        {
            get { return ResourceManager.GetString("ZyklusManager_Entry", Culture); }
        }

        internal static string ZyklusManager_Found
        {
            get { return ResourceManager.GetString("ZyklusManager_Found", Culture); }
        }

        internal static string temporaryPersonnel
        {
            get { return ResourceManager.GetString("temporaryPersonnel", Culture); }
        }
    }
}
