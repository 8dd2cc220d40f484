/*
 * Wraps one order history record and a precomputed change text as an IHistoryModel for display.
 * User, date and change type are read from the record on each access. The icon and the type label
 * are chosen by checking whether the order id or the position id is null.
 */
using System;
using Jalbeno.Core;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Order.Properties;

namespace Jalbeno.Order
{
    public class OrderHistoryModel : IHistoryModel
    {
        private readonly ts_DataOrderHistory m_history;
        private readonly string m_changeInformation;

        public OrderHistoryModel(ts_DataOrderHistory history, string changeInformation)
        {
            m_history = history;
            m_changeInformation = changeInformation;
        }

        public System.Drawing.Image Icon
        {
            get
            {
                // A history record without a position id gets the order icon; any other record
                // gets the position icon.
                if (m_history.OrderPositionId == null)
                {
                    return ImageResources.Order;
                }
                else
                {
                    return ImageResources.OrderPosition;
                }
            }
        }

        public string ChangeInformation { get { return m_changeInformation; } }

        public ts_DataUser User { get { return m_history.UserCreate; } }

        public DateTime DateOfChange { get { return m_history.CreateAt; } }

        public string Type
        {
            get
            {
                // The label checks OrderId instead: a null OrderId yields the position label, and
                // any other value yields the order label.
                if (m_history.OrderId == null)
                {
                    return Resources.OrderHistoryModel_Type_OrderPosition;
                }
                else
                {
                    return Resources.OrderHistoryModel_Type_Order;
                }
            }
        }

        public string ChangeType { get { return m_history.ChangeType.ConvertToString(); } }
    }
}
