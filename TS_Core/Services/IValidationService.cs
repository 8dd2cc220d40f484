using System;
using System.Collections.Generic;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Tours;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// The statuses of the validation steps the logged-in user may edit (tours, contracts), and the
    /// validation of orders and cash fund positions: which statuses the user may set, what may still be
    /// changed, and the mails on a status change.
    /// </summary>
    public interface IValidationService
    {
        /// <summary>Per owner group the user acts for in the disposition, the tour statuses it may edit.</summary>
        Dictionary<ts_DataGroup, List<ts_DataTourStatus>> GetTourStatusToEdit();

        /// <summary>Per contract type, the contract statuses the user's owner groups in the contracts area may edit.</summary>
        Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> GetContractTypesAndStatusToEdit();

        /// <summary>The approval statuses the user may give orders of the type on the cost center (a new list).</summary>
        IList<ts_DataOrderApprovalStatus> GetOrderApprovalStatus(OrderType orderType, int? costCenterId);

        /// <summary>Whether the user may change the order's approval status.</summary>
        bool IsOrderApprovalStatusEditable(ts_DataOrder order);

        /// <summary>Whether the order may still be changed by the user.</summary>
        bool IsOrderEditable(ts_DataOrder order);

        bool IsOrderPrintable(ts_DataOrder order);

        /// <summary>The statuses the user may give cash fund positions of the kind on the cost center.</summary>
        IList<CashFundStatus> GetCashFundStatus(ts_DataCostCenter costCenter, CashFundPositionType positionType);

        /// <summary>Whether the position may still be changed (it is not yet booked or closed).</summary>
        bool IsCashFundStatusEditable(ts_DataCashFundPosition position);

        /// <summary>Sends the mails the settings ask for on the change of an object from one status to another.</summary>
        OperationResult Notify(ValidationSettingsBase settings, ValidationType validationType, Enum status, Enum originalStatus, ts_DataUser creator, IConverter converter);
    }
}
