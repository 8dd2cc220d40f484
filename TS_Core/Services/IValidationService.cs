using System;
using System.Collections.Generic;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.Services
{
    /// <summary>The validation of orders and cash fund positions: which statuses the user may set, what may still be changed, and the mails on a status change.</summary>
    public interface IValidationService
    {
        /// <summary>The approval statuses the user may give orders of the type on the cost centre (a new list).</summary>
        IList<ts_DataOrderApprovalStatus> GetOrderApprovalStatus(OrderType orderType, int? costCenterId);

        /// <summary>Whether the user may change the order's approval status.</summary>
        bool IsOrderApprovalStatusEditable(ts_DataOrder order);

        /// <summary>Whether the order may still be changed by the user.</summary>
        bool IsOrderEditable(ts_DataOrder order);

        bool IsOrderPrintable(ts_DataOrder order);

        /// <summary>The statuses the user may give cash fund positions of the kind on the cost centre.</summary>
        IList<CashFundStatus> GetCashFundStatus(ts_DataCostCenter costCenter, CashFundPositionType positionType);

        /// <summary>Whether the position may still be changed (it is not yet booked or closed).</summary>
        bool IsCashFundStatusEditable(ts_DataCashFundPosition position);

        /// <summary>Sends the mails the settings ask for on the change of an object from one status to another.</summary>
        OperationResult Notify(ValidationSettingsBase settings, ValidationType validationType, Enum status, Enum originalStatus, ts_DataUser creator, IConverter converter);
    }
}
