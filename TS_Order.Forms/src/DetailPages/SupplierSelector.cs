/*
 * Lets the user pick an order's supplier and shows the supplier's name and address below the
 * lookup. Assigning OrderModel pushes the order's supplier into the lookup. Every change in the
 * lookup writes the supplier back into the order and refreshes the address. FinishEditing performs
 * the same write on demand, and both paths skip it when the order already holds that supplier.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Order.Forms.Editors;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.DetailPages
{
    /// <summary>The supplier of an order: chosen in a lookup, with its address below.</summary>
    public class SupplierSelector : UserControl
    {
        private readonly Label m_caption = new Label { Dock = DockStyle.Top, Height = 18 };
        private readonly SupplierLookupEdit m_supplier = new SupplierLookupEdit { Dock = DockStyle.Top };
        private readonly TextBox m_address = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true };
        private OrderModel m_orderModel;

        public SupplierSelector()
        {
            // The last control added docks first, so the caption ends up at the top, the lookup
            // beneath it, and the address fills the rest.
            Controls.Add(m_address);
            Controls.Add(m_supplier);
            Controls.Add(m_caption);
            m_caption.Text = Resources.MaterialOrderPage_AddOrSelectNewSupplier;
            if (DesignUtilities.InDesignMode)
            {
                return;
            }
            m_supplier.SupplierChanged += (sender, e) =>
            {
                // The OrderModel setter sets the lookup, which raises SupplierChanged. Because
                // m_orderModel is assigned before that, this check finds the same supplier and
                // leaves the model untouched.
                if (m_orderModel != null && !Equals(m_orderModel.Supplier, m_supplier.Supplier))
                {
                    m_orderModel.Supplier = m_supplier.Supplier;
                }
                ShowAddress();
            };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OrderModel OrderModel
        {
            get { return m_orderModel; }
            set
            {
                m_orderModel = value;
                // A null order clears the lookup and, with it, the address.
                m_supplier.Supplier = value == null ? null : value.Supplier;
                ShowAddress();
            }
        }

        public void SetEnabled(bool writableData)
        {
            // Only the lookup is toggled; the address box is always read-only.
            m_supplier.Enabled = writableData;
        }

        /// <summary>Takes the chosen supplier over into the order.</summary>
        public void FinishEditing()
        {
            // Calling this when nothing has changed leaves the model untouched, just like the
            // change handler.
            if (m_orderModel != null && !Equals(m_orderModel.Supplier, m_supplier.Supplier))
            {
                m_orderModel.Supplier = m_supplier.Supplier;
            }
        }

        private void ShowAddress()
        {
            // The full name and the address go on two lines; the box is empty when no supplier is
            // chosen.
            m_address.Text = m_supplier.Supplier == null ? string.Empty : m_supplier.Supplier.Fullname + System.Environment.NewLine + m_supplier.Supplier.Adresse;
        }
    }
}
