using System;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Settings;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.DetailPages
{
    /// <summary>The detail page of an order paid from a cash fund: a material order page under the number of its cash fund.</summary>
    public class CashFundOrderPage : MaterialOrderPage, IOrderDetailPage
    {
        private readonly Label lblCashFundNumber = new Label { Dock = DockStyle.Top, Height = 20 };

        public CashFundOrderPage(ISettingsService settingsService, Lazy<IMessageService> messageService)
            : base(settingsService, messageService)
        {
            Controls.Add(lblCashFundNumber);
        }

        public new OrderModel OrderModel
        {
            get { return base.OrderModel; }
            set
            {
                base.OrderModel = value;
                lblCashFundNumber.Text = string.Format(Resources.CashFundOrderPage_CashFundNumber_Text, value.Order.CashFund == null ? string.Empty : value.Order.CashFund.CashFundNumber);
            }
        }
    }
}
