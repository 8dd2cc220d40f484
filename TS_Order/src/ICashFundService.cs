/*
 * Declares the cash fund operations that callers use: filtered loading, creating, copying, saving
 * and deleting funds and their positions, position status steps, write-permission checks and
 * amount totals.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework;

namespace Jalbeno.Order
{
    public interface ICashFundService
    {
        IList<ts_DataCashFund> LoadCashFunds(CashFundFilter cashFundFilter);

        CashFundModel GetCashFundModel(ts_DataCashFund cashFund);

        ts_DataCashFund CreateNewCashFund();

        ts_DataCashFund CopyCashFund(ts_DataCashFund current);

        /// <summary>
        /// Saving takes the CashFundModel rather than the raw ts_DataCashFund and reports the
        /// outcome as an OperationResult.
        /// </summary>
        OperationResult SaveCashFund(CashFundModel cashFundModel);

        OperationResult SaveCashFundPosition(ts_DataCashFundPosition position);

        OperationResult SetPositionToNextStatus(ts_DataCashFundPosition position);

        /// <summary>
        /// Gives all three amounts for one fund at once through out parameters.
        /// </summary>
        void GetCashFundAmounts(ts_DataCashFund cashFund, out decimal cashFundAmount, out decimal orderAmount, out decimal amountleft);

        bool HasWritePermissionOnCashFund(CashFundModel cashFundModel);

        List<ts_DataCostCenter> GetCostCentersToWrite();

        ts_DataCashFundPosition CreateNewCashFundPosition();

        CashFundStatus GetFirstPositionStatus(ts_DataCashFundPosition pos);

        List<ICheckObjects> CheckDeleteCashFund(CashFundModel cashFundModel);

        /// <summary>
        /// Deletion reports only a bool, unlike the save methods.
        /// </summary>
        bool DeleteCashFund(CashFundModel cashFundModel);
    }
}
