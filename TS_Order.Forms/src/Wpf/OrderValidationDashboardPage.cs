using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Services;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Order.Wpf.DashboardPages
{
    /// <summary>
    /// The page of the start page with the orders awaiting the user's approval: those not yet in the last
    /// approval status whose status the user may change. Internal, so the module catalog (which reads the
    /// public types of the assembly) loads no WPF type where WPF is missing (Mono).
    /// </summary>
    internal class OrderValidationDashboardPage : UserControl, IDashboardView
    {
        private readonly IValidationService m_validationService;
        private readonly ListBox m_list = new ListBox();

        public OrderValidationDashboardPage(IValidationService validationService)
        {
            m_validationService = validationService;
            Content = m_list;
            Refresh();
        }

        /// <summary>The page has no configuration to edit.</summary>
        public event EditConfigurationRequestEventHandler EditConfigurationRequest
        {
            add { }
            remove { }
        }

        public IList<ts_DataOrder> Orders
        {
            get
            {
                ts_DataOrderApprovalStatus last = ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.OrderApprovalStatus).LastOrDefault();
                return new ts_DataOrder_C(ts_evt.aktConnection, new OrderFilter())
                    .Where(o => !o.IsCanceled && !Equals(o.OrderApprovalStatus, last) && m_validationService.IsOrderApprovalStatusEditable(o))
                    .ToList();
            }
        }

        /// <summary>Lists the orders awaiting approval anew.</summary>
        public void Refresh()
        {
            m_list.ItemsSource = Orders;
        }
    }
}
