namespace Jalbeno.Order.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Order.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string BudgetPeriodConverter_Name_Description {
            get {
                return ResourceManager.GetString("BudgetPeriodConverter_Name_Description", resourceCulture);
            }
        }

        internal static string CashFundConverter_Description_Description {
            get {
                return ResourceManager.GetString("CashFundConverter_Description_Description", resourceCulture);
            }
        }

        internal static string CashFundConverter_IsPermanent_Description {
            get {
                return ResourceManager.GetString("CashFundConverter_IsPermanent_Description", resourceCulture);
            }
        }

        internal static string CashFundConverter_Number_Description {
            get {
                return ResourceManager.GetString("CashFundConverter_Number_Description", resourceCulture);
            }
        }

        internal static string CashFundConverter_OpenedOn_Description {
            get {
                return ResourceManager.GetString("CashFundConverter_OpenedOn_Description", resourceCulture);
            }
        }

        internal static string CashFundModel_Save_PermissionDenied {
            get {
                return ResourceManager.GetString("CashFundModel_Save_PermissionDenied", resourceCulture);
            }
        }

        internal static string CashFundService_CheckDeleteCashFund_CashFundHasAssignedPositions {
            get {
                return ResourceManager.GetString("CashFundService_CheckDeleteCashFund_CashFundHasAssignedPositions", resourceCulture);
            }
        }

        internal static string CashFundService_CheckDeleteCashFund_OrderCanNotBeDeleted {
            get {
                return ResourceManager.GetString("CashFundService_CheckDeleteCashFund_OrderCanNotBeDeleted", resourceCulture);
            }
        }

        internal static string CashFundService_CheckDeleteCashFund_OrderCheckDescription {
            get {
                return ResourceManager.GetString("CashFundService_CheckDeleteCashFund_OrderCheckDescription", resourceCulture);
            }
        }

        internal static string CashFundService_CheckDeleteCashFund_PleaseDeleteOrderManually {
            get {
                return ResourceManager.GetString("CashFundService_CheckDeleteCashFund_PleaseDeleteOrderManually", resourceCulture);
            }
        }

        internal static string CashFundService_CheckDeleteCashFund_PleaseDeletePositionManually {
            get {
                return ResourceManager.GetString("CashFundService_CheckDeleteCashFund_PleaseDeletePositionManually", resourceCulture);
            }
        }

        internal static string CashFundService_CheckDeleteCashFund_PositionCheckDescription {
            get {
                return ResourceManager.GetString("CashFundService_CheckDeleteCashFund_PositionCheckDescription", resourceCulture);
            }
        }

        internal static string CashFundService_SendNotification_SettingsNotFound {
            get {
                return ResourceManager.GetString("CashFundService_SendNotification_SettingsNotFound", resourceCulture);
            }
        }

        internal static string CashFundService_SetPositionToNextStatus_NoPermissions {
            get {
                return ResourceManager.GetString("CashFundService_SetPositionToNextStatus_NoPermissions", resourceCulture);
            }
        }

        internal static string CashFundService_SetPositionToNextStatus_NoStatus {
            get {
                return ResourceManager.GetString("CashFundService_SetPositionToNextStatus_NoStatus", resourceCulture);
            }
        }

        internal static string CashFundService_SetPositionToNextStatus_StatusNotDefined {
            get {
                return ResourceManager.GetString("CashFundService_SetPositionToNextStatus_StatusNotDefined", resourceCulture);
            }
        }

        internal static string OrderBudgetConverter_Compta_Description {
            get {
                return ResourceManager.GetString("OrderBudgetConverter_Compta_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_AccountancyPrintCount_Description {
            get {
                return ResourceManager.GetString("OrderConverter_AccountancyPrintCount_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_ApprovalStatus_Description {
            get {
                return ResourceManager.GetString("OrderConverter_ApprovalStatus_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_CallOfTender_Description {
            get {
                return ResourceManager.GetString("OrderConverter_CallOfTender_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_CashDiscountPercent_Description {
            get {
                return ResourceManager.GetString("OrderConverter_CashDiscountPercent_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_ConditionsOfPayment_Description {
            get {
                return ResourceManager.GetString("OrderConverter_ConditionsOfPayment_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_CurrencyRate_Description {
            get {
                return ResourceManager.GetString("OrderConverter_CurrencyRate_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_DelivaryAddress_Description {
            get {
                return ResourceManager.GetString("OrderConverter_DelivaryAddress_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_DelivaryDate_Description {
            get {
                return ResourceManager.GetString("OrderConverter_DelivaryDate_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_DiscountPercent_Description {
            get {
                return ResourceManager.GetString("OrderConverter_DiscountPercent_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_InternalNote_Description {
            get {
                return ResourceManager.GetString("OrderConverter_InternalNote_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_InvoiceFollows_Description {
            get {
                return ResourceManager.GetString("OrderConverter_InvoiceFollows_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_Note_Description {
            get {
                return ResourceManager.GetString("OrderConverter_Note_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_OrderDate_Description {
            get {
                return ResourceManager.GetString("OrderConverter_OrderDate_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_OrderNumber_Description {
            get {
                return ResourceManager.GetString("OrderConverter_OrderNumber_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_OrderStatus_Description {
            get {
                return ResourceManager.GetString("OrderConverter_OrderStatus_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_PublicNote_Description {
            get {
                return ResourceManager.GetString("OrderConverter_PublicNote_Description", resourceCulture);
            }
        }

        internal static string OrderConverter_Supplieraddress_Description {
            get {
                return ResourceManager.GetString("OrderConverter_Supplieraddress_Description", resourceCulture);
            }
        }

        internal static string OrderExportJob_Description {
            get {
                return ResourceManager.GetString("OrderExportJob_Description", resourceCulture);
            }
        }

        internal static string OrderExportJob_ExportNotFound {
            get {
                return ResourceManager.GetString("OrderExportJob_ExportNotFound", resourceCulture);
            }
        }

        internal static string OrderExportJob_GetArguments {
            get {
                return ResourceManager.GetString("OrderExportJob_GetArguments", resourceCulture);
            }
        }

        internal static string OrderExportJob_Name {
            get {
                return ResourceManager.GetString("OrderExportJob_Name", resourceCulture);
            }
        }

        internal static string OrderExportPlanGenerator_ColumnNamesNotUnique_Message {
            get {
                return ResourceManager.GetString("OrderExportPlanGenerator_ColumnNamesNotUnique_Message", resourceCulture);
            }
        }

        internal static string OrderHistoryModel_Type_Order {
            get {
                return ResourceManager.GetString("OrderHistoryModel_Type_Order", resourceCulture);
            }
        }

        internal static string OrderHistoryModel_Type_OrderPosition {
            get {
                return ResourceManager.GetString("OrderHistoryModel_Type_OrderPosition", resourceCulture);
            }
        }

        internal static string OrderService_CancelOrder_NotEditable {
            get {
                return ResourceManager.GetString("OrderService_CancelOrder_NotEditable", resourceCulture);
            }
        }

        internal static string OrderService_GetNewOrder_NoPermission {
            get {
                return ResourceManager.GetString("OrderService_GetNewOrder_NoPermission", resourceCulture);
            }
        }

        internal static string OrderService_SaveOrder_NotEditable {
            get {
                return ResourceManager.GetString("OrderService_SaveOrder_NotEditable", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_CashDiscountPrice_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_CashDiscountPrice_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_CashDiscountValue_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_CashDiscountValue_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_CustomsValue_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_CustomsValue_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_DiscountPrice_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_DiscountPrice_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_DiscountValue_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_DiscountValue_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_EndPrice_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_EndPrice_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_FreightValue_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_FreightValue_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_ListPrice_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_ListPrice_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_NettoPrice_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_NettoPrice_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_PriceBeforeCustoms_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_PriceBeforeCustoms_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_TaxesValue_Description {
            get {
                return ResourceManager.GetString("OrderSumsConverter_TaxesValue_Description", resourceCulture);
            }
        }

        internal static string OrderSumsConverter_TotalWithoutTaxes {
            get {
                return ResourceManager.GetString("OrderSumsConverter_TotalWithoutTaxes", resourceCulture);
            }
        }

        internal static string TravelerConverter_TravelNote_Description {
            get {
                return ResourceManager.GetString("TravelerConverter_TravelNote_Description", resourceCulture);
            }
        }

        internal static string TravelExpensePositionType_Hotel {
            get {
                return ResourceManager.GetString("TravelExpensePositionType_Hotel", resourceCulture);
            }
        }

        internal static string TravelExpensePositionType_OutwardTravel {
            get {
                return ResourceManager.GetString("TravelExpensePositionType_OutwardTravel", resourceCulture);
            }
        }

        internal static string TravelExpensePositionType_ReturnTravel {
            get {
                return ResourceManager.GetString("TravelExpensePositionType_ReturnTravel", resourceCulture);
            }
        }

        internal static string TravelExpensePositionType_TwoWayTravel {
            get {
                return ResourceManager.GetString("TravelExpensePositionType_TwoWayTravel", resourceCulture);
            }
        }
    }
}
