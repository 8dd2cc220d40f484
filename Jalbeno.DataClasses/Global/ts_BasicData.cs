namespace Jalbeno.DataClasses.Global
{
    /// <summary>The kinds of basic data held by ts_evt.BasicCache; each part adds the kinds it caches.</summary>
    public enum ts_BasicData
    {
        /// <summary>Activity types (ts_DataAuffTyp_C), under the names the parts give them.</summary>
        ActivityCategory = 1,
        ActivityCategories = ActivityCategory,
        ActivityTyp = ActivityCategory,
        ActivityType = ActivityCategory,
        AllCategorysStatus = ActivityCategory,
        AuffTyp = ActivityCategory,
        DataVerkaufsart = ActivityCategory,
        T_AUFF_TYP = ActivityCategory,

        /// <summary>Genres and types of work (ts_DataTyp_C).</summary>
        Genre = 2,
        Genres = Genre,
        DataAufTyp = Genre,
        T_TYP = Genre,
        Typ = Genre,
        Types = Genre,
        WorkTyp = Genre,
        WorkTypes = Genre,
        WorkTypen = Genre,
        Works = Genre,
        Dispo = Genre,

        /// <summary>Cost units (ts_DataCostUnit_C).</summary>
        CostUnit = 3,
        COST_UNIT = CostUnit,
        ts_eKostenstelle = CostUnit,
        Kosteneinheit = CostUnit,
        B_CostCenter_Period = CostUnit,

        /// <summary>Cast states (ts_DataCastStatus_C).</summary>
        DataBesetzungStatus = 4,
        CastStatus = DataBesetzungStatus,

        /// <summary>Contact categories (ts_DataContactCategory_C).</summary>
        DataPersonalKontakt = 5,

        /// <summary>Branches (ts_DataSparte_C).</summary>
        DataSparte = 6,

        /// <summary>Role categories (ts_DataRolleLeitung_C).</summary>
        RoleCategory = 7,
        RolleLtg = RoleCategory,

        /// <summary>Seasons (ts_DataSpielzeit_C).</summary>
        SPRZ = 8,
        Spielzeit = SPRZ,

        /// <summary>Time accounts (ts_DataZeitkonten_C).</summary>
        Zeitkonten = 1101,

        /// <summary>Shift and absence types (ts_DataAZTypen_C).</summary>
        AzTyp = 1102,

        /// <summary>Work areas (ts_DataArbeitsbereich_C).</summary>
        Arbeitsbereich = 1103,

        /// <summary>Work (and absence) groups (ts_DataABGruppe_C).</summary>
        ABGruppe = 1104,

        /// <summary>Departments: the kinds of duty roster (ts_DataDienstplanArten_C).</summary>
        DienstplanArten = 1105,
        Department = DienstplanArten,

        /// <summary>States of duty roster periods (ts_DataDutyRosterPeriodStatus_C).</summary>
        DutyRosterPeriodStatus = 1107,

        /// <summary>Staff parameters (ts_DataPersoParameter_C).</summary>
        PersoPara = 1108,

        /// <summary>Year closing kinds (ts_DataYearCloseType_C).</summary>
        YearCloseType = 1109,

        /// <summary>Print layouts of the duty roster (ts_DataDPLayout_C).</summary>
        DPPrintLayout = 1110,

        /// <summary>Currencies and units (ts_DataCurrency_C).</summary>
        Currency = 1111,

        /// <summary>Stages (ts_DataBuehne_C).</summary>
        Buehnen = 1112,

        /// <summary>Time sheet layouts (ts_DataRapport_C).</summary>
        Rapport = 1113,

        /// <summary>Holidays and school holidays (ts_DataFeiertag_C).</summary>
        Feiertage = 1114,
        Feiertag = Feiertage,

        /// <summary>Configured formulas (ts_DataFormulaConfiguration_C).</summary>
        FormulaConfiguration = 1115,

        /// <summary>Groups (ts_DataGroup_C).</summary>
        Group = 15,
        DataGroup = Group,
        GROUP = Group,
        T_GROUP = Group,
        ts_Group = Group,

        /// <summary>The layouts of the calendar view (ts_DataDispoLayout_C).</summary>
        GanttBaseTemplate = 2101,

        /// <summary>The steps of the contract tracking (ts_DataPersContractTrackingWorkflow_C).</summary>
        ts_DataPersContractTrackingWorkflow = 2102,

        /// <summary>Contract statuses (ts_DataPersContractStatus_C).</summary>
        StatusProj = 20,

        /// <summary>Contract types (ts_DataPersContractType_C).</summary>
        ContractType = 21,

        /// <summary>Cost centers (ts_DataCostCenter_C).</summary>
        CostCenter = 22,

        /// <summary>Cost types (ts_DataCostTypes_C).</summary>
        MoneyTypes = 23,

        /// <summary>Budget periods (ts_DataBudgetPeriod_C).</summary>
        BudgetPeriod = 24,

        /// <summary>Kinds of duty roster entries (ts_DataDienstplanEintragArt_C).</summary>
        DienstplanEintragArt = 25,

        /// <summary>Note resource types (ts_DataNoteResourceType_C).</summary>
        ts_DataNoteResourceType = 16,

        /// <summary>The rows of the table UserGruppe of all users (ts_DataUserGruppe_C).</summary>
        ts_DataUserGruppe = 2601,

        /// <summary>Resources such as instruments (ts_DataInstrumentResource_C).</summary>
        Instruments = 2602,

        // The kinds the contacts and contracts (part 023) cache, under the names the part gives them.

        /// <summary>Salutations (ts_DataAnrede_C).</summary>
        Anrede = 2301,
        Personalanrede = Anrede,
        tsBezAnderung = Anrede,

        /// <summary>Body measures (ts_DataBodyMeasure_C).</summary>
        BodyMeasure = 2302,
        BasicBodyMeasure = BodyMeasure,

        /// <summary>Budget items (ts_DataBudgetItem_C).</summary>
        BudgetItems = 2303,
        tsCaBud_Budgetposten = BudgetItems,

        /// <summary>Statuses of contract dates (ts_DataPersContractDateStatus_C).</summary>
        ContractDateStatus = 2304,
        AlleVertragVerfolgungsStatus = ContractDateStatus,
        PersContractDateStatus = ContractDateStatus,
        StatusForContractDate = ContractDateStatus,

        /// <summary>Kinds of communication entries (ts_DataKomTyp_C).</summary>
        KommunikationArten = 2306,
        KommunikationsTyp = KommunikationArten,
        bType_PersKTyp = KommunikationArten,

        /// <summary>Kinds of notes (ts_DataNotizTyp_C).</summary>
        NotizTyp = 2307,
        KontaktNotizTyp = NotizTyp,
        personalNotizTyp = NotizTyp,
        tsNotizTypList = NotizTyp,
        ts_NotizTyp = NotizTyp,

        /// <summary>Countries (ts_DataLand_C).</summary>
        Land = 2308,
        land = Land,

        /// <summary>The kinds of contract validation (ts_DataPersContractValidationType_C).</summary>
        PersContractValidationType = 2309,

        /// <summary>Categories of personal data (ts_DataPersDataCategories_C).</summary>
        PersDataCategories = 2310,

        /// <summary>Kinds of additional person features (ts_DataPersZusatzTyp_C).</summary>
        PersonalAdditionalType = 2311,
        ZusatzmerkmalTypList = PersonalAdditionalType,

        /// <summary>Qualifications (ts_DataQualification_C).</summary>
        Qualifications = 2312,
        QUALIFIKATIONEN = Qualifications,

        /// <summary>Bonus types (ts_DataZulagen_C).</summary>
        patBonusTypes = 2313,
        SalaryLevel = patBonusTypes,

        /// <summary>Salary levels (ts_DataSalaryLevel_C).</summary>
        Salary_Levels = 2314,

        /// <summary>Kinds of availability (ts_DataStatusTyp_C).</summary>
        StatusTyp = 2315,
        VerfuegbarkeitsTypen = StatusTyp,
        DataStatusTyp = StatusTyp,
        StatusType = StatusTyp,

        /// <summary>Document templates (ts_DataTemplate_C).</summary>
        Template = 2316,
        TemplateData = Template,
        btWordTemplates = Template,
        tsTemplateList = Template,

        tblDiWorkarea = Arbeitsbereich,
        tblDiDepartment = DienstplanArten,
        ts_DataDienstplanArten = DienstplanArten,
        ts_CONST_DataABGruppe = ABGruppe,
        ts_DataZeitkonten = Zeitkonten,
        ts_CONST_DataZeitkonten = Zeitkonten,

        /// <summary>Cycles (ts_DataZyklen_C).</summary>
        ts_CONST_DataZyklen = 2320,

        ContactCategory = DataPersonalKontakt,
        Contact_Category = DataPersonalKontakt,
        Kontakte = DataPersonalKontakt,
        PersonalCategory = DataPersonalKontakt,
        bType_ContactCategory = DataPersonalKontakt,
        ts_CONST_DataContactCategory = DataPersonalKontakt,
        ContractTrackingWorkflow = ts_DataPersContractTrackingWorkflow,
        DocSet = ts_DataPersContractTrackingWorkflow,
        CostCenterId = CostCenter,
        Kostenstellen = CostCenter,
        Kosten = MoneyTypes,
        GroupData = Group,
        PersContractStatus = StatusProj,
        PersContractType = ContractType,
        VertragsartenKontakt = ContractType,
        tblVArt = ContractType,
        tsCaCon_Verträge = ContractType,
        Season = SPRZ,
        Seasons = SPRZ,
        Spielzeiten = SPRZ,
        tblDiSpielzeit = SPRZ,
        vts_CastStatus = DataBesetzungStatus,

        // The kinds the orders (parts 027, 028) cache, under the names the parts give them.
        B_CostCenter = CostCenter,
        Kostenstelle = CostCenter,
        ts_Order_Kostenstelle = CostCenter,
        CostType = MoneyTypes,
        B_CostType = MoneyTypes,
        KostenartenKategorien = MoneyTypes,
        B_BudgetPeriod = BudgetPeriod,
        BudgetItem = BudgetItems,
        Sachkonto = BudgetItems,

        /// <summary>Tax rates (ts_DataTaxes_C).</summary>
        Taxes = 1305,
        Type_Tax = Taxes,

        /// <summary>Order approval statuses (ts_DataOrderApprovalStatus_C).</summary>
        OrderApprovalStatus = 1307,
        B_OrderApprovalStatus = OrderApprovalStatus,
        DataOrderApprovalStatus = OrderApprovalStatus,
        OrderState = OrderApprovalStatus,

        /// <summary>Users (ts_DataUser_C).</summary>
        Users = 1308,
        B_Users = Users,
        User = Users,

        // The kinds the staff planning forms (part 030) cache, under the names the part gives them.
        RepArt = 3001, IES_REPART = RepArt, ts_RepArt = RepArt, ts_DataRepArt = RepArt,
        CountDownArt = 3002, CountDownArts = CountDownArt,
        WageType = 3004,
        AllocationGroup = 3005,

        /// <summary>Work areas with their work groups (ts_DataABGruppe_AB_C).</summary>
        ABGruppe_AB = 3020,
        AZ_Typen = AzTyp, DataAZTypen = AzTyp, AbsenceTypes = AzTyp,
        Buehne = Buehnen, BuehneData = Buehnen, Stages = Buehnen,
        eEntrytypes = DienstplanEintragArt, ArtenDienstplan = DienstplanEintragArt,
        eDutyRosterPeriodStatus = DutyRosterPeriodStatus,
        ts_Arbeitsbereich = Arbeitsbereich, WorkArea = Arbeitsbereich, Arbeitsbereiche = ABGruppe,
        edFormulaConfiguration = FormulaConfiguration,
        ts_ABGruppe = ABGruppe, ts_DataABGruppe = ABGruppe, ABGroups = ABGruppe, Workgroup = ABGruppe,
        STAMM_SPIELZEIT = SPRZ, ts_DataSpielzeit = SPRZ, spielZeit = SPRZ,
        AUFF_TYP = ActivityCategory, ActivityTypes = ActivityCategory,
        Departments = DienstplanArten, Dienstplan_Arten = DienstplanArten, DienstplanEintragArten = DienstplanArten,
        ts_DataZulagen = patBonusTypes, Bonus = patBonusTypes, Zulagen = patBonusTypes,
        Personal = Salary_Levels,
        ContactCategories = DataPersonalKontakt,
        Zyklen = ts_CONST_DataZyklen,
        DPLayout = DPPrintLayout,
        Personalvertragsarten = ContractType,
        Personaltarife = PersoPara,
        YearCloseDefinition = YearCloseType, SelectedTimeAccountTypes = YearCloseType,
        DataZeitkonten = Zeitkonten,

        // The kinds the budget (part 005) caches, under the names the part gives them.

        /// <summary>Price categories (ts_DataPreise_C).</summary>
        Prices = 501,
        Preise = Prices,
        ts_DataPreise = Prices,

        /// <summary>Sale states (ts_DataVKStatus_C).</summary>
        ts_DataVKStatus = 502,

        /// <summary>Seating plans (ts_DataSeatingPlan_C).</summary>
        ts_DataSeatingPlan = 503,

        PERF = SPRZ,
        ActivitiesType = ActivityCategory,
        Budgetperioden = BudgetPeriod,
        BudgetPeriods = BudgetPeriod,
        Kostenarten = MoneyTypes,
        ts_DataCostType = MoneyTypes,
        Kostentraeger = CostUnit,
        Vertragsstatus = StatusProj
    }
}
