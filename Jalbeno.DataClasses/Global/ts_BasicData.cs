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
        ts_DataNoteResourceType = 16
    }
}
