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

        /// <summary>Cost units (ts_DataCostUnit_C).</summary>
        CostUnit = 3,
        COST_UNIT = CostUnit,
        ts_eKostenstelle = CostUnit,
        Kosteneinheit = CostUnit,
        B_CostCenter_Period = CostUnit,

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
        Season = SPRZ,

        /// <summary>Groups (ts_DataGroup_C); the export casts the number 15 to this kind.</summary>
        Group = 15,
        DataGroup = Group,
        GROUP = Group,
        T_GROUP = Group,
        ts_Group = Group,

        /// <summary>Cost centres (ts_DataCostCenter_C).</summary>
        CostCenter = 1301,
        B_CostCenter = CostCenter,
        Kostenstelle = CostCenter,
        ts_Order_Kostenstelle = CostCenter,

        /// <summary>Cost types (ts_DataCostTypes_C).</summary>
        CostType = 1302,
        B_CostType = CostType,
        KostenartenKategorien = CostType,

        /// <summary>Budget periods (ts_DataBudgetPeriod_C).</summary>
        BudgetPeriod = 1303,
        B_BudgetPeriod = BudgetPeriod,

        /// <summary>Budget accounts (ts_DataBudgetItem_C).</summary>
        BudgetItem = 1304,
        Sachkonto = BudgetItem,

        /// <summary>Tax rates (ts_DataTaxes_C).</summary>
        Taxes = 1305,
        Type_Tax = Taxes,

        /// <summary>Currencies (ts_DataCurrency_C).</summary>
        Currency = 1306,

        /// <summary>Order approval statuses (ts_DataOrderApprovalStatus_C).</summary>
        OrderApprovalStatus = 1307,
        B_OrderApprovalStatus = OrderApprovalStatus,
        DataOrderApprovalStatus = OrderApprovalStatus,
        OrderState = OrderApprovalStatus,

        /// <summary>Users (ts_DataUser_C).</summary>
        Users = 1308,
        B_Users = Users,
        User = Users
    }
}
