/*
 * Manages cash funds and their positions: loading, creating, copying, saving, deleting, and moving
 * positions through validation statuses. Data-access objects for funds and positions are created
 * on first use on the current connection and serve as factories for new records. Saving a fund
 * saves the fund first, then each position and each linked order through the order service,
 * collecting failures instead of stopping. Deleting removes orders, then positions, then the fund,
 * stopping at the first failure, while CheckDeleteCashFund reports beforehand which orders and
 * positions block it. Status changes are checked against the validation service, and saving a
 * position first sends a notification built from the global position validation settings.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Xml.Serialization;
using Jalbeno.Core;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Services;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Order
{
    /// <summary>
    /// Works through three injected services and keeps one per-instance cache, the list of cost
    /// centers the user may write to.
    /// </summary>
    public class CashFundService : ICashFundService
    {
        private readonly IValidationService m_validationService;
        private readonly ISettingsService m_settingsService;
        private readonly IOrderService m_orderService;
        /// <summary>
        /// Filled on the first GetCostCentersToWrite call and never refreshed, so later changes to
        /// the user's groups are not seen by this instance.
        /// </summary>
        private List<ts_DataCostCenter> m_costCenterToWrite;
        /// <summary>
        /// Not created until first used; CreateNewCashFund uses it only as a factory through
        /// GetNew.
        /// </summary>
        private readonly Lazy<ts_DataCashFund_C> m_cashFundDal = new Lazy<ts_DataCashFund_C>(() => new ts_DataCashFund_C(ts_evt.aktConnection, -100));
        private readonly Lazy<ts_DataCashFundPosition_C> m_cashFundPositionDal = new Lazy<ts_DataCashFundPosition_C>(() => new ts_DataCashFundPosition_C(ts_evt.aktConnection, -100));

        public CashFundService(IValidationService validationService, ISettingsService settingsService, IOrderService orderService)
        {
            m_validationService = validationService;
            m_settingsService = settingsService;
            m_orderService = orderService;
        }


        #region ICashFundService Members

        public IList<ts_DataCashFund> LoadCashFunds(CashFundFilter cashFundFilter)
        {
            // The returned collection is itself the result list, built from the current connection
            // and the given filter.
            return new ts_DataCashFund_C(ts_evt.aktConnection, cashFundFilter);
        }

        public CashFundModel GetCashFundModel(ts_DataCashFund cashFund)
        {
            // The model keeps a reference to this service so it can call back into it.
            return new CashFundModel(cashFund, this);
        }

        public ts_DataCashFund CreateNewCashFund()
        {
            ts_DataCashFund cashFund = m_cashFundDal.Value.GetNew();
            // A new fund belongs to the logged-in user and takes that user's default cost center,
            // or null when the user has no person object; the open date is today.
            cashFund.OwnerUser = ts_evt.Security.User;
            cashFund.CostCenter = ts_evt.Security.User.PersObject == null ? null : ts_evt.Security.User.PersObject.DefaultCostCenter;
            cashFund.OpenedOn = DateTime.Today;

            return cashFund;
        }

        private string GenerateCashFundNumber()
        {
            return "0000";
        }

        public ts_DataCashFund CopyCashFund(ts_DataCashFund current)
        {
            // The copy gets a fresh owner from the current user, not the source's owner, and
            // linked orders are not copied, only positions.
            var newCurrent = CreateNewCashFund();
            newCurrent.OpenedOn = DateTime.Now.Date;
            newCurrent.ClosedOn = null;
            // Replaces the cost center taken from the current user with the source fund's.
            newCurrent.CostCenterId = current.CostCenterId;

            List<ts_DataCashFundPosition> cashFundPositions = new List<ts_DataCashFundPosition>();
            foreach (var position in current.CashFundPositions)
            {
                cashFundPositions.Add(CopyCashFundPosition(position));
            }
            newCurrent.CashFundPositions = cashFundPositions;

            return newCurrent;
        }

        public OperationResult SaveCashFund(CashFundModel cashFundModel)
        {
            // The fund must save before any position or order is touched; its output text becomes
            // the start of the message returned when later steps fail.
            if (ts_DataCashFund_C.GetPermission() < ts_enumRight.Write)
            {
                return OperationResult.Failed(Properties.Resources.CashFundModel_Save_PermissionDenied);
            }

            string output;
            if (!cashFundModel.CashFund.Save(out output))
            {
                return OperationResult.Failed(output);
            }

            // A failing position does not stop the others, but it fails the operation.
            Boolean success = true;
            cashFundModel.Positions.ForEach(p =>
            {
                // Each position is linked to the fund object just saved before it is saved itself;
                // a failed position sets the flag but adds no text to the output.
                p.CashFund = cashFundModel.CashFund;
                if (!p.Save())
                {
                    success = false;
                }
            });
            foreach (var order in cashFundModel.Orders)
            {
                order.CashFundId = cashFundModel.CashFundId;  //das muss so gesetzt werden wg. #85578
                string messageText;
                // Each order failure message is appended as a new line to the output, and the
                // remaining orders are still saved.
                if (!m_orderService.SaveOrder(order, out messageText))
                {
                    output = output.AddLine(messageText);
                    success = false;
                }
            }

            if (success)
            {
                return OperationResult.Succeeded();
            }
            return OperationResult.Failed(output);
        }

        public OperationResult SaveCashFundPosition(ts_DataCashFundPosition position)
        {
            // The notification runs before the save, and the save happens whatever its result; the
            // caller receives the notification result, not the save result.
            var result = SendNotification(position);

            position.Save();

            return result;
        }

        public CashFundStatus GetFirstPositionStatus(ts_DataCashFundPosition position)
        {
            // Takes the first status the validation service allows for the fund's cost center and
            // position type; First throws if that list is empty.
            var statusList = m_validationService.GetCashFundStatus(position.CashFund.CostCenter, position.CashFundPositionType);
            return statusList.First();
        }

        /// <summary>
        /// Returns header entries for what blocks deletion: orders whose approval status is not
        /// editable, and cost-center positions whose status is not editable. An empty list means
        /// nothing was found blocking.
        /// </summary>
        public List<ICheckObjects> CheckDeleteCashFund(CashFundModel cashFundModel)
        {
            var returnList = new List<ICheckObjects>();

            CheckObject<string> orderCheck = null;
            foreach (var ord in cashFundModel.Orders)
            {
                if (!m_validationService.IsOrderApprovalStatusEditable(ord))
                {
                    // The header is created on the first blocked order only, so no empty group
                    // ever reaches the list.
                    if (orderCheck == null)
                    {
                        orderCheck = new CheckObject<string>("#ORDERS#", Properties.Resources.CashFundService_CheckDeleteCashFund_OrderCheckDescription);
                        returnList.Add(orderCheck);
                    }
                        
                    var co = new CheckObject<ts_DataOrder>(ord, Properties.Resources.CashFundService_CheckDeleteCashFund_OrderCanNotBeDeleted)
                                 {
                                     Messages = new[]
                                                    {
                                                        new Message(
                                                            MessageType
                                                                .Warning,
                                                            Properties.Resources
                                                                .CashFundService_CheckDeleteCashFund_PleaseDeleteOrderManually)
                                                    }
                                 };

                    orderCheck.CheckObjects.Add(co);
                }
            }

            CheckObject<string> positionCheck = null;
            foreach (var pos in cashFundModel.Positions)
            {
                // Only positions of the costcenter type are checked; positions of other types
                // never block.
                if (pos.CashFundPositionType == CashFundPositionType.costcenter)
                {
                    // Built for every cost-center position but added under the header only when
                    // its status is not editable.
                    var co = new CheckObject<ts_DataCashFundPosition>(pos,
                        Properties.Resources.CashFundService_CheckDeleteCashFund_PositionCheckDescription);
                    if (!m_validationService.IsCashFundStatusEditable(pos))
                    {
                        if (positionCheck == null)
                        {
                            positionCheck = new CheckObject<string>("#ORDERS#",
                                                                    Properties.Resources
                                                                        .CashFundService_CheckDeleteCashFund_CashFundHasAssignedPositions);
                            returnList.Add(positionCheck);
                        }
                        co.Messages = new[]
                                                    {
                                                        new Message(
                                                            MessageType
                                                                .Warning,
                                                            Properties.Resources
                                                                .CashFundService_CheckDeleteCashFund_PleaseDeletePositionManually)
                                                    };

                        positionCheck.CheckObjects.Add(co);
                    }
                }
            }
            return returnList;
        }

        public bool DeleteCashFund(CashFundModel cashFundModel)
        {
            // Aggregate visits every item, but the && short-circuits, so after the first failed
            // delete no further item is deleted; items deleted before it stay deleted and the fund
            // is kept.
            var ordersDeleted = cashFundModel.Orders.Aggregate(true, (success, o) => success && m_orderService.DeleteOrder(o));
            if(!ordersDeleted)
            {
                return false;
            }
            var positionDeleted = cashFundModel.Positions.Aggregate(true, (success, p) => success && p.Delete());
            if(!positionDeleted)
            {
                return false;
            }
            return cashFundModel.CashFund.Delete();
        }

        /// <summary>
        /// Moves a position to the next configured status for its cost center and position type,
        /// but only if the validation service lists that status as allowed. Example: configured A
        /// (Sort 1), B (Sort 2), C (Sort 3) with the position at A gives B; if B is not allowed the
        /// call fails and nothing is saved.
        /// </summary>
        public OperationResult SetPositionToNextStatus(ts_DataCashFundPosition position)
        {
            var type = new CashFundValidationType(position.CashFund.CostCenter, position.CashFundPositionType);

            var statusList = type.Status.ToList();
            if (statusList.Count == 0)
            {
                return OperationResult.Failed(Properties.Resources.CashFundService_SetPositionToNextStatus_NoStatus);
            }

            var statusNexterList = m_validationService.GetCashFundStatus(position.CashFund.CostCenter, position.CashFundPositionType);

            // notApplied sits outside the configured order: a user allowed to reach applied or
            // closed moves the position straight to booked.
            if (position.CashFundStatus == CashFundStatus.notApplied)
            {
                if (statusNexterList.Any(s => s == CashFundStatus.applied || s == CashFundStatus.closed))
                {
                    position.CashFundStatus = CashFundStatus.booked;
                    return SaveCashFundPosition(position);
                }

                return OperationResult.Failed(Properties.Resources.CashFundService_SetPositionToNextStatus_NoPermissions);
            }

            // A current status missing from the configured list fails with the same message as a
            // missing successor.
            var currentValidationStatus = statusList.FirstOrDefault(vs => position.CashFundStatus.Equals(vs.ObjectStatus));
            if (currentValidationStatus == null)
            {
                return OperationResult.Failed(Properties.Resources.CashFundService_SetPositionToNextStatus_StatusNotDefined);
            }
            // Picks the first entry in list order whose Sort is greater, which is the immediate
            // successor only when Status is ordered by Sort.
            var nextStatus = statusList.FirstOrDefault(vs => vs.Sort > currentValidationStatus.Sort);
            if (nextStatus == null || !statusNexterList.Contains((CashFundStatus)nextStatus.ObjectStatus))
            {
                return OperationResult.Failed(Properties.Resources.CashFundService_SetPositionToNextStatus_StatusNotDefined);
            }
            position.CashFundStatus = (CashFundStatus) nextStatus.ObjectStatus;


            return SaveCashFundPosition(position);
        }

        public void GetCashFundAmounts(ts_DataCashFund cashFund, out decimal cashFundAmount, out decimal orderAmount,
                                       out decimal amountleft)
        {
            // Example: positions of 100 and 50 and one order with positions priced 30 and 40 give
            // 150, 70 and a remainder of 80; the remainder goes negative when orders exceed the
            // fund.
            cashFundAmount = cashFund.CashFundPositions.Sum(pos => pos.PositionValue);
            orderAmount = cashFund.Orders.Sum(o => o.OrderPositions.Sum(opos => (decimal) opos.EndPrice));

            amountleft = cashFundAmount - orderAmount;
        }

        public bool HasWritePermissionOnCashFund(CashFundModel cashFundModel)
        {
            // True when any of the user's groups in the Taschengeld area owns the model's cost
            // center and has write rights.
            return ts_evt.Security.User.UserGroups.Any(
                ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Taschengeld &&
                      cashFundModel.CostCenter.OwnerGroups.Contains(ug.Gruppe) &&
                      ug.Schreiben == GroupRight.Write

                );
        }

        public List<ts_DataCostCenter> GetCostCentersToWrite()
        {
            if (m_costCenterToWrite == null)
            {
                var hits = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_Global.ts_BasicData.ts_Order_Kostenstelle);
                // This query is not run here; it is evaluated again inside Intersect for each cost
                // center, and ToList fixes the result once.
                var groups =  ts_evt.Security.User.UserGroups.Where(
                            ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Taschengeld &&
                                  ug.Schreiben == GroupRight.Write)
                            .Select(ug => ug.Gruppe);
                m_costCenterToWrite = hits
                    .Where(
                        cc =>
                        cc.OwnerGroups.Intersect(groups).Any()).ToList();
            }
            return m_costCenterToWrite;
        }

        #endregion
        /// <summary>
        /// Copies number, reference, currency, rate, description, date and value; status and the
        /// fund link stay as GetNew sets them.
        /// </summary>
        private ts_DataCashFundPosition CopyCashFundPosition(ts_DataCashFundPosition old)
        {
            ts_DataCashFundPosition newPos = CreateNewCashFundPosition();
            newPos.CashFundPositionNumber = old.CashFundPositionNumber;
            newPos.CashFundPositionReference = old.CashFundPositionReference;
            newPos.CurrencyId = old.CurrencyId;
            newPos.CurrencyRate = old.CurrencyRate;
            newPos.Description = old.Description;
            newPos.PositionDate = old.PositionDate;
            newPos.PositionValue = old.PositionValue;
            return newPos;
        }

        public ts_DataCashFundPosition CreateNewCashFundPosition()
        {
            return m_cashFundPositionDal.Value.GetNew();
        }

        private OperationResult SendNotification(ts_DataCashFundPosition position)
        {
            // The settings are the cash fund position validation settings (those its options page
            // saves); without them the position is still saved, but the result fails.
            var globalSettings = m_settingsService.GetGlobalSetting<CashFundPositionValidationSettings>();
            if (globalSettings == null)
            {
                return new OperationResult(false, Properties.Resources.CashFundService_SendNotification_SettingsNotFound);
            }
            // A position with no original status sends no notification and counts as success.
            if(!position.OriginalStatus.HasValue)
            {
                return OperationResult.Succeeded();
            }

            // Passes the current status before the original one, with the fund's owner as the user
            // to notify about and an empty converter.
            return m_validationService.Notify(globalSettings,
                                              new CashFundValidationType(position.CashFund.CostCenter,
                                                                         position.
                                                                             CashFundPositionType),
                                              position.CashFundStatus, position.OriginalStatus.Value,
                                              position.CashFund.OwnerUser, new EmptyConverter());
        }
    }
}
