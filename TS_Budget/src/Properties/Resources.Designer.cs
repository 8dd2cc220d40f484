namespace Jalbeno.Budget.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalbeno.Budget.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string LocalizedBooleanConverter_Yes {
            get {
                return ResourceManager.GetString("LocalizedBooleanConverter_Yes", resourceCulture);
            }
        }
        
        internal static string LocalizedBooleanConverter_No {
            get {
                return ResourceManager.GetString("LocalizedBooleanConverter_No", resourceCulture);
            }
        }
        
        internal static string BudgetGroupBy_Description {
            get {
                return ResourceManager.GetString("BudgetGroupBy_Description", resourceCulture);
            }
        }
        
        internal static string BudgetGroupBy_DisplayName {
            get {
                return ResourceManager.GetString("BudgetGroupBy_DisplayName", resourceCulture);
            }
        }
        
        internal static string BudgetGroupBy_Month {
            get {
                return ResourceManager.GetString("BudgetGroupBy_Month", resourceCulture);
            }
        }
        
        internal static string BudgetGroupBy_PriceGroup {
            get {
                return ResourceManager.GetString("BudgetGroupBy_PriceGroup", resourceCulture);
            }
        }
        
        internal static string BudgetGroupBy_ProductionSortByFirstPerformance {
            get {
                return ResourceManager.GetString("BudgetGroupBy_ProductionSortByFirstPerformance", resourceCulture);
            }
        }
        
        internal static string BudgetGroupBy_ProductionSortByTitel {
            get {
                return ResourceManager.GetString("BudgetGroupBy_ProductionSortByTitel", resourceCulture);
            }
        }
        
        internal static string BudgetGroupBy_Stage {
            get {
                return ResourceManager.GetString("BudgetGroupBy_Stage", resourceCulture);
            }
        }
        
        internal static string ctrlBudgetSettingCalendar_ColumnCode_Caption {
            get {
                return ResourceManager.GetString("ctrlBudgetSettingCalendar_ColumnCode_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBudgetSettingCalendar_ColumnDate_Caption {
            get {
                return ResourceManager.GetString("ctrlBudgetSettingCalendar_ColumnDate_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBudgetSettingsActor_ColumnCapacity_Caption {
            get {
                return ResourceManager.GetString("ctrlBudgetSettingsActor_ColumnCapacity_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBudgetSettingsActor_ColumnFirstName_Caption {
            get {
                return ResourceManager.GetString("ctrlBudgetSettingsActor_ColumnFirstName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBudgetSettingsActor_ColumnLastName_Caption {
            get {
                return ResourceManager.GetString("ctrlBudgetSettingsActor_ColumnLastName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPlayType_ColumnCapacity_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPlayType_ColumnCapacity_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPlayType_ColumnName_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPlayType_ColumnName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPreSelling_ColumnEnglishName_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPreSelling_ColumnEnglishName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPreSelling_ColumnName_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPreSelling_ColumnName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPreSelling_ColumnShortName_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPreSelling_ColumnShortName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnCapacity_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnCapacity_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnIncomeMax_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnIncomeMax_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnName_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnShortName_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnShortName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnTill100_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnTill100_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnTill50_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnTill50_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnTill60_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnTill60_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnTill70_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnTill70_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnTill75_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnTill75_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnTill80_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnTill80_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnTill85_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnTill85_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnTill90_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnTill90_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsPriceGroups_ColumnTill95_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsPriceGroups_ColumnTill95_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsProductions_ColumnCapacity_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsProductions_ColumnCapacity_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsProductions_ColumnPriceGroup_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsProductions_ColumnPriceGroup_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsProductions_ColumnTitle_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsProductions_ColumnTitle_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsSeatGroups_ColumnEuro_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsSeatGroups_ColumnEuro_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsSeatGroups_ColumnH_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsSeatGroups_ColumnH_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsSeatGroups_ColumnName_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsSeatGroups_ColumnName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsSubPrices_ColumnAveragePriceColumn_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsSubPrices_ColumnAveragePriceColumn_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsSubPrices_ColumnName_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsSubPrices_ColumnName_Caption", resourceCulture);
            }
        }
        
        internal static string ctrlBugetSettingsSubPrices_ColumnSeats_Caption {
            get {
                return ResourceManager.GetString("ctrlBugetSettingsSubPrices_ColumnSeats_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnCostUnit_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnCostUnit_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnDateTime_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnDateTime_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnDay_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnDay_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnGenre_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnGenre_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnIncomeActual_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnIncomeActual_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnIncomeActualIsTemporary_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnIncomeActualIsTemporary_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnIncomeActualMaxPercant_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnIncomeActualMaxPercant_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnIncomeBestCase_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnIncomeBestCase_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnIncomeBestCasePercent_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnIncomeBestCasePercent_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnIncomeMax_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnIncomeMax_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnIncomeMiddleCase_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnIncomeMiddleCase_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnIncomeMiddleCasePercent_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnIncomeMiddleCasePercent_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnIncomeWorstCase_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnIncomeWorstCase_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnNote_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnNote_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnPriceGroup_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnPriceGroup_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnProduction_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnProduction_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnSaleState_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnSaleState_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnSeats_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnSeats_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnStage_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnStage_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnSubscription_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnSubscription_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnType_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnType_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnVisitors_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnVisitors_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnVisitorsActual_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnVisitorsActual_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_ColumnVisitorsQuota_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_ColumnVisitorsQuota_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_IncomeWorstCasePercent_Caption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_IncomeWorstCasePercent_Caption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_PrintDialogCaption {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_PrintDialogCaption", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_PrintFileName {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_PrintFileName", resourceCulture);
            }
        }
        
        internal static string frmBudgetPerformances_Text {
            get {
                return ResourceManager.GetString("frmBudgetPerformances_Text", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_ActorNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_ActorNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_CalculationValuesNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_CalculationValuesNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_CalendarNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_CalendarNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_MasterDataNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_MasterDataNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_PlayTypeNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_PlayTypeNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_PreSellingNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_PreSellingNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_PriceGroupsNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_PriceGroupsNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_PricesVisitorsNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_PricesVisitorsNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_ProductionsNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_ProductionsNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_SeatGroupsNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_SeatGroupsNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_SettingsNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_SettingsNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_SubscriptionPricesNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_SubscriptionPricesNodeText", resourceCulture);
            }
        }
        
        internal static string frmBudgetSettings_WeekdayMonthNodeText {
            get {
                return ResourceManager.GetString("frmBudgetSettings_WeekdayMonthNodeText", resourceCulture);
            }
        }
        
        internal static string Main_CategoryCaptionn {
            get {
                return ResourceManager.GetString("Main_CategoryCaptionn", resourceCulture);
            }
        }
        
        internal static string mainmenu_output_budget_printdispocontracts_Caption {
            get {
                return ResourceManager.GetString("mainmenu_output_budget_printdispocontracts_Caption", resourceCulture);
            }
        }
        
        internal static string mainmenu_output_budget_showbudgetcostincomeview {
            get {
                return ResourceManager.GetString("mainmenu_output_budget_showbudgetcostincomeview", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_Budget {
            get {
                return ResourceManager.GetString("NominalActualRapport_Budget", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_Caption {
            get {
                return ResourceManager.GetString("NominalActualRapport_Caption", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_CreateDocument_Changes {
            get {
                return ResourceManager.GetString("NominalActualRapport_CreateDocument_Changes", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_CreateDocument_Summary {
            get {
                return ResourceManager.GetString("NominalActualRapport_CreateDocument_Summary", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_Current {
            get {
                return ResourceManager.GetString("NominalActualRapport_Current", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_Difference {
            get {
                return ResourceManager.GetString("NominalActualRapport_Difference", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_OnlyActivitySum_Description {
            get {
                return ResourceManager.GetString("NominalActualRapport_OnlyActivitySum_Description", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_OnlyActivitySum_DisplayName {
            get {
                return ResourceManager.GetString("NominalActualRapport_OnlyActivitySum_DisplayName", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_OnlyPremiere_Description {
            get {
                return ResourceManager.GetString("NominalActualRapport_OnlyPremiere_Description", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_OnlyPremiere_DisplayName {
            get {
                return ResourceManager.GetString("NominalActualRapport_OnlyPremiere_DisplayName", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_PageBrakeAfterGroup_Description {
            get {
                return ResourceManager.GetString("NominalActualRapport_PageBrakeAfterGroup_Description", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_PageBrakeAfterGroup_DisplayName {
            get {
                return ResourceManager.GetString("NominalActualRapport_PageBrakeAfterGroup_DisplayName", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_Role {
            get {
                return ResourceManager.GetString("NominalActualRapport_Role", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_Sum {
            get {
                return ResourceManager.GetString("NominalActualRapport_Sum", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_TotalSum {
            get {
                return ResourceManager.GetString("NominalActualRapport_TotalSum", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_WihtEmtyActivities_Description {
            get {
                return ResourceManager.GetString("NominalActualRapport_WihtEmtyActivities_Description", resourceCulture);
            }
        }
        
        internal static string NominalActualRapport_WihtEmtyActivities_DisplayName {
            get {
                return ResourceManager.GetString("NominalActualRapport_WihtEmtyActivities_DisplayName", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Area {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Area", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnAgencyCosts_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnAgencyCosts_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnAmoutOfCoverage_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnAmoutOfCoverage_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnAveragePrice_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnAveragePrice_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacity_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacity_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacityOffsetActivityType_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacityOffsetActivityType_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacityOffsetDay_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacityOffsetDay_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacityOffsetMonth_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacityOffsetMonth_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacityOffsetPerson_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacityOffsetPerson_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacityOffsetPrice_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacityOffsetPrice_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacityOffsetProduction_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacityOffsetProduction_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacityOffsetSubscription_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacityOffsetSubscription_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacityOffsetTime_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacityOffsetTime_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCapacityOffsetWeekday_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCapacityOffsetWeekday_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnCostsTotalCosts_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnCostsTotalCosts_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnDiff_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnDiff_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnEnsembleBonusFee_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnEnsembleBonusFee_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnExtraCosts_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnExtraCosts_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnFurtherIncome_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnFurtherIncome_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnGuesCollectiveFee_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnGuesCollectiveFee_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnGuestActorFee_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnGuestActorFee_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnGuestCharges_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnGuestCharges_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnGuestLeadingFee_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnGuestLeadingFee_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnGuestNN_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnGuestNN_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnIncomeActual_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnIncomeActual_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnRoyaltyCosts_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnRoyaltyCosts_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnSocialCosts_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnSocialCosts_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnStageSeats_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnStageSeats_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnSubscription_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnSubscription_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnSubscriptionSeats_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnSubscriptionSeats_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnTicketSale_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnTicketSale_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnTotalCosts_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnTotalCosts_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnTotalIncome_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnTotalIncome_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ColumnVisitors_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ColumnVisitors_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_CostsReportHeader {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_CostsReportHeader", resourceCulture);
            }
        }

        internal static string PerformanceCostsIncomeRapport_Document_Available {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_Available", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_Budget {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_Budget", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_ColumnActivityType_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_ColumnActivityType_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_ColumnDate_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_ColumnDate_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_ColumnDay_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_ColumnDay_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_ColumnGenre_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_ColumnGenre_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_ColumnPerformance_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_ColumnPerformance_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_ColumnPrice_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_ColumnPrice_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_ColumnStage_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_ColumnStage_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_ColumnTime_Caption {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_ColumnTime_Caption", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_CreationCosts {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_CreationCosts", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_NoPerformanceCountText {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_NoPerformanceCountText", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_PerformanceSumOtherActivitiesTest {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_PerformanceSumOtherActivitiesTest", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_PerformanceSumText {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_PerformanceSumText", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Document_TotalPerformanceText {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Document_TotalPerformanceText", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_InclusiveVAT {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_InclusiveVAT", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_InclVAt_Description {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_InclVAt_Description", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_InclVAt_DisplayName {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_InclVAt_DisplayName", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_IncomeReportHeader {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_IncomeReportHeader", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_OnlySum_Description {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_OnlySum_Description", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_OnlySum_DisplayName {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_OnlySum_DisplayName", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ProductionCosts {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ProductionCosts", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_ProfitReportHeader {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_ProfitReportHeader", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_RenderReportType_Description {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_RenderReportType_Description", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_RenderReportType_DisplayName {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_RenderReportType_DisplayName", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_Sum {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_Sum", resourceCulture);
            }
        }
        
        internal static string PerformanceCostsIncomeRapport_WithProductionCosts {
            get {
                return ResourceManager.GetString("PerformanceCostsIncomeRapport_WithProductionCosts", resourceCulture);
            }
        }
        
        internal static string PrintContract_Area {
            get {
                return ResourceManager.GetString("PrintContract_Area", resourceCulture);
            }
        }
        
        internal static string PrintContract_Caption {
            get {
                return ResourceManager.GetString("PrintContract_Caption", resourceCulture);
            }
        }
        
        internal static string PrintContract_CreateGuestNnTable_Header {
            get {
                return ResourceManager.GetString("PrintContract_CreateGuestNnTable_Header", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_AgencyCosts {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_AgencyCosts", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_AgencyCostsSum {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_AgencyCostsSum", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_ChargesSum {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_ChargesSum", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_CreationDateInformation {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_CreationDateInformation", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_FinalSum {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_FinalSum", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_FixCharges {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_FixCharges", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_Header {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_Header", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_PageInformation {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_PageInformation", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_PerformanceCount {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_PerformanceCount", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_PerformanceFee {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_PerformanceFee", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_RehearsalFee {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_RehearsalFee", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_RehearsalFee2 {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_RehearsalFee2", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_SocialCosts {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_SocialCosts", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_SocialCostsSum {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_SocialCostsSum", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_TravelCosts {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_TravelCosts", resourceCulture);
            }
        }
        
        internal static string PrintContract_Phrase_VAT {
            get {
                return ResourceManager.GetString("PrintContract_Phrase_VAT", resourceCulture);
            }
        }
        
        internal static string PrintContract_SalesTax {
            get {
                return ResourceManager.GetString("PrintContract_SalesTax", resourceCulture);
            }
        }
        
        internal static string PrintDispoContractsDialog_ProductionsHintText {
            get {
                return ResourceManager.GetString("PrintDispoContractsDialog_ProductionsHintText", resourceCulture);
            }
        }
        
        internal static string PrintPerformanceReportDialog_CreateReportFailedNoSeasons_Message {
            get {
                return ResourceManager.GetString("PrintPerformanceReportDialog_CreateReportFailedNoSeasons_Message", resourceCulture);
            }
        }
        
        internal static string prtBgDetail_Render_NoSeasonSelectedMessage {
            get {
                return ResourceManager.GetString("prtBgDetail_Render_NoSeasonSelectedMessage", resourceCulture);
            }
        }
        
        internal static string ReportType_Costs {
            get {
                return ResourceManager.GetString("ReportType_Costs", resourceCulture);
            }
        }
        
        internal static string ReportType_Income {
            get {
                return ResourceManager.GetString("ReportType_Income", resourceCulture);
            }
        }
        
        internal static string ReportType_Profit {
            get {
                return ResourceManager.GetString("ReportType_Profit", resourceCulture);
            }
        }
        
        internal static string Settings_CategoryCaption {
            get {
                return ResourceManager.GetString("Settings_CategoryCaption", resourceCulture);
            }
        }
        
        internal static string ts_BG_Report_ColumnReport_Caption {
            get {
                return ResourceManager.GetString("ts_BG_Report_ColumnReport_Caption", resourceCulture);
            }
        }
        
        internal static string ts_BG_Save_PasswordPromptMessage {
            get {
                return ResourceManager.GetString("ts_BG_Save_PasswordPromptMessage", resourceCulture);
            }
        }
        
        internal static string ts_BG_Save_PasswordWrongMessage {
            get {
                return ResourceManager.GetString("ts_BG_Save_PasswordWrongMessage", resourceCulture);
            }
        }
        
        internal static string WithGuestNN_Description {
            get {
                return ResourceManager.GetString("WithGuestNN_Description", resourceCulture);
            }
        }
        
        internal static string WithGuestNN_DisplayName {
            get {
                return ResourceManager.GetString("WithGuestNN_DisplayName", resourceCulture);
            }
        }
        
        internal static string WithProductionLumpSums_Description {
            get {
                return ResourceManager.GetString("WithProductionLumpSums_Description", resourceCulture);
            }
        }
        
        internal static string WithProductionLumpSums_DisplayName {
            get {
                return ResourceManager.GetString("WithProductionLumpSums_DisplayName", resourceCulture);
            }
        }
    }
}
