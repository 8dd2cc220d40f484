/*
 * Adds print buttons and a status label to a toolbar and prints the orders that a function
 * supplied by the caller returns. CreatePrintButtons must run before EnableButtons, which returns
 * early until the buttons exist. Enabling and printing both read the current orders through
 * GetOrders, which drops nulls. Printing merges those orders into a chosen Word template and opens
 * the result; the accountancy print also raises and saves each order's print count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Converter;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms
{
    /// <summary>
    /// The print buttons and status of a toolbar showing orders: Print merges the orders the function
    /// gives into a chosen Word template; the accountancy print does so too and counts the print on
    /// each order. The buttons are enabled while all those orders may be printed.
    /// </summary>
    public class OrderToolStripTools
    {
        /// <summary>
        /// The services are resolved lazily, on their first use while enabling or printing.
        /// </summary>
        private readonly Lazy<IOrderService> m_orderService;
        private readonly Lazy<IMessageService> m_messageService;
        private readonly Lazy<IValidationService> m_validationService;
        /// <summary>
        /// Called anew each time, so the buttons and the print always use the orders the function
        /// returns at that moment.
        /// </summary>
        private readonly Func<IEnumerable<ts_DataOrder>> m_getOrders;
        private ToolStripButton m_print;
        private ToolStripButton m_accountancyPrint;
        private ToolStripLabel m_status;

        public OrderToolStripTools(Lazy<IOrderService> orderService, Lazy<IMessageService> messageService, Lazy<IValidationService> validationService, Func<IEnumerable<ts_DataOrder>> getOrders)
        {
            m_orderService = orderService;
            m_messageService = messageService;
            m_validationService = validationService;
            m_getOrders = getOrders;
        }

        public void CreatePrintButtons(ToolStrip toolStrip)
        {
            m_print = new ToolStripButton(Resources.OrderListPage_PrintButton_Caption, ImageResources.Print) { ToolTipText = Resources.OrderDetailView_Print_Tooltip };
            m_print.Click += (sender, e) => Print(false);
            m_accountancyPrint = new ToolStripButton(Resources.OrderToolStripTools_AccountancyPrintButtonCaption, ImageResources.Print);
            m_accountancyPrint.Click += (sender, e) => Print(true);
            toolStrip.Items.Add(m_print);
            toolStrip.Items.Add(m_accountancyPrint);
        }

        public void CreateStatus(ToolStrip toolStrip)
        {
            m_status = new ToolStripLabel { Alignment = ToolStripItemAlignment.Right };
            toolStrip.Items.Add(m_status);
        }

        /// <summary>
        /// Does nothing if CreateStatus was never called.
        /// </summary>
        public void SetStatus(string status)
        {
            if (m_status != null)
            {
                m_status.Text = status;
            }
        }

        /// <summary>Enables the print buttons while there are orders and all of them may be printed.</summary>
        public void EnableButtons()
        {
            if (m_print == null)
            {
                return;
            }
            List<ts_DataOrder> orders = GetOrders();
            // An empty list gives false, so the buttons are off without orders; a single order
            // that may not be printed disables both.
            bool printable = orders.Count > 0 && orders.All(o => m_validationService.Value.IsOrderPrintable(o));
            m_print.Enabled = m_accountancyPrint.Enabled = printable;
            // Only the plain print button gets a tooltip that tells whether printing is possible.
            m_print.ToolTipText = printable ? Resources.OrderDetailView_Print_Tooltip : Resources.OrderDetailView_DisabledPrint_Tooltip;
        }

        private List<ts_DataOrder> GetOrders()
        {
            IEnumerable<ts_DataOrder> orders = null;
            try
            {
                orders = m_getOrders();
            }
            catch (NullReferenceException)
            {
                // No order is loaded yet.
            }
            // Null entries are dropped, so callers always get a list, possibly empty, that holds
            // no nulls.
            return orders == null ? new List<ts_DataOrder>() : orders.Where(o => o != null).ToList();
        }

        private void Print(bool accountancyPrint)
        {
            List<ts_DataOrder> orders = GetOrders();
            // The orders are read again here, so the print covers those returned at click time,
            // even if they changed after EnableButtons.
            if (orders.Count == 0)
            {
                return;
            }
            // The accountancy print asks first; any answer other than Yes ends it before a
            // template is chosen.
            if (accountancyPrint && m_messageService.Value.AskYesNoWarning(Resources.OrderToolStripTools_AccountancyPrintMessage) != MessageServiceResult.Yes)
            {
                return;
            }
            string template;
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Word (*.docx;*.doc;*.dotx;*.dot)|*.docx;*.doc;*.dotx;*.dot" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                template = dialog.FileName;
            }
            OrderDocumentConverter converter = new OrderDocumentConverter(orders, accountancyPrint);
            // Each print gets a fresh temp file name. The extension follows the template: .dotx
            // gives .docx and .dot gives .doc, while .docx and .doc stay as they are.
            string document = Path.Combine(Path.GetTempPath(), "Order" + Guid.NewGuid().ToString("N") + Path.GetExtension(template).Replace(".dot", ".doc"));
            // The converter feeds the merge fields of the OrderDocument region, and the factory
            // hands each table its child converter.
            WordTools.CreateMailMergeWithTablesDocument(document, template, "OrderDocument", converter, new ChildConverterFactory(converter));
            if (accountancyPrint)
            {
                foreach (ts_DataOrder order in orders)
                {
                    // The count is raised only after the document was created; a failed save shows
                    // a warning, and the loop goes on with the next order.
                    order.AccountancyPrintCount++;
                    string message;
                    if (!m_orderService.Value.SaveOrder(order, out message))
                    {
                        m_messageService.Value.ShowWarning(message);
                    }
                }
            }
            // The document opens in the program the system associates with its extension.
            Process.Start(document);
        }

        /// <summary>Gives the tables of the document: the child converters of the current order.</summary>
        private class ChildConverterFactory : ConverterFactoryBase
        {
            private readonly IConverter m_converter;

            public ChildConverterFactory(IConverter converter)
            {
                m_converter = converter;
            }

            /// <summary>
            /// The table name from the template is passed to the order converter unchanged.
            /// </summary>
            public override IConverter GetMergeFieldConverter(string tableName)
            {
                return m_converter.GetChildConverter(tableName);
            }
        }
    }
}
