/*
 * Creates an order from a parameter dictionary. It parses the order type, shows a budget dialog
 * and, only if the user confirms, asks the order service for a new order. The dialog's cost,
 * budget and supplier choices are copied onto an order model, and cash fund orders also take a
 * numeric cash fund id from the same dictionary. The finished model is handed to the command
 * service. Service failures become warnings, while missing or unparsable parameters throw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.Commands
{
    public class AddOrderCommand : ICommand, IConfigurable<ICommandConfiguration>
    {
        private readonly IOrderService m_orderService;
        private readonly IMessageService m_messageService;
        private readonly ICommandService m_commandService;

        public AddOrderCommand(IOrderService orderService, IMessageService messageService, ICommandService commandService)
        {
            m_orderService = orderService;
            m_messageService = messageService;
            m_commandService = commandService;
        }

        public void Configure(ICommandConfiguration configuration)
        {
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var parameters = parameter as Dictionary<string, string>;

            string orderTypeString;
            OrderType orderType;
            // A null or non-dictionary parameter, a missing "OrderType" key, or a value that
            // Enum.TryParse rejects all throw here.
            if (parameters == null || !parameters.TryGetValue("OrderType", out orderTypeString)
                || !Enum.TryParse(orderTypeString, out orderType))
            {
                throw new ApplicationException("No Order");
            }

            var budgetDialog = new OrderBudgetDialog(DateTime.Today, orderType);
            budgetDialog.ShowDialog();

            // Closing or cancelling the dialog returns before the service is called, so no order
            // is requested.
            if (budgetDialog.DialogResult != DialogResult.OK) return;

            var newOrder = m_orderService.GetNewOrder(orderType);

            // On failure the service's message is shown as a warning and nothing is opened.
            if (!newOrder.Success)
            {
                m_messageService.ShowWarning(newOrder.Message, Resources.OrderListPage_CreateOrderFaildMessage_Caption);
                return;
            }

            var orderModel = new OrderModel(newOrder.ReturnValue, m_orderService)
            {
                CostCenter = budgetDialog.CostCenter,
                CostUnit = budgetDialog.CostUnit,
                CostType = budgetDialog.CostType,
                BudgetModel = budgetDialog.BudgetModel,
                BudgetItem = budgetDialog.BudgetItem,
                Supplier = budgetDialog.Supplier
            };

            string cashFundIdString;
            int cashFundId;
            // Only cash fund orders read the "CashFund" entry. The parameters are known to be
            // non-null here because of the first check.
            if (orderType == OrderType.CashFundOrder)
            {
                if (!parameters.TryGetValue("CashFund", out cashFundIdString))
                    throw new ArgumentException("parameter enthält keine cashFundId obwohl der typ CashFundOrder ist");
                if (!int.TryParse(cashFundIdString,out cashFundId))
                    throw new ArgumentException("cashfundidstring ist keine Zahl");
                orderModel.Order.CashFundId = cashFundId;
            }

            // The completed model is passed to the named command under the key "order".
            m_commandService.ExecuteCommand("jalbeno.order.ShowOrderDatailView", new Dictionary<string, object> { { "order", orderModel } });
        }
    }
}
