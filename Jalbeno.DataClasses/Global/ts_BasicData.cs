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

        /// <summary>Cast states (ts_DataCastStatus_C).</summary>
        DataBesetzungStatus = 4,

        /// <summary>Contact categories (ts_DataContactCategory_C).</summary>
        DataPersonalKontakt = 5,

        /// <summary>Branches (ts_DataSparte_C).</summary>
        DataSparte = 6,

        /// <summary>Role categories (ts_DataRolleLeitung_C).</summary>
        RoleCategory = 7,

        /// <summary>Seasons (ts_DataSpielzeit_C).</summary>
        SPRZ = 8,
        Spielzeit = SPRZ,

        /// <summary>Groups (ts_DataGroup_C); the export casts the number 15 to this kind.</summary>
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

        /// <summary>Currencies (ts_DataCurrency_C).</summary>
        Currency = 2305,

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

        /// <summary>Document templates (ts_DataTemplate_C).</summary>
        Template = 2316,
        TemplateData = Template,
        btWordTemplates = Template,
        tsTemplateList = Template,

        /// <summary>Work areas (ts_DataArbeitsbereich_C).</summary>
        tblDiWorkarea = 2317,

        /// <summary>Holidays and school holidays (ts_DataFeiertag_C).</summary>
        Feiertag = 2322,

        /// <summary>Departments: the kinds of duty roster (ts_DataDienstplanArten_C).</summary>
        tblDiDepartment = 2321,

        /// <summary>Absence groups (ts_DataABGruppe_C).</summary>
        ts_CONST_DataABGruppe = 2318,

        /// <summary>Time accounts (ts_DataZeitkonten_C).</summary>
        ts_DataZeitkonten = 2319,
        ts_CONST_DataZeitkonten = ts_DataZeitkonten,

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
        vts_CastStatus = DataBesetzungStatus
    }
}
