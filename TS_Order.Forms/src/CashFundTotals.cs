/*
 * Shows three read-only totals of a CashFundModel (position sum, order sum and their difference)
 * in text boxes that all bind through one BindingSource. The constructor builds the bindings only
 * at runtime, and assigning Model swaps the source's data and refreshes every bound box at once.
 */
namespace Jalbeno.Order.Forms
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Data;
    using global::System.Windows.Forms;
    using Jalbeno.Core;
    using Jalbeno.Framework.Forms;
    using Jalbeno.Framework.Forms.Extensions;



    public partial class CashFundTotals : UserControl
    {
        /// <summary>
        /// Shared by all three bindings; it stays null in design mode, so Model must not be read or
        /// set there.
        /// </summary>
        private BindingSource m_bindingSource;

        public CashFundTotals()
        {
            InitializeComponent();

            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            InitializeDataBindings();
        }

        void InitializeDataBindings()
        {
            // Using the type instead of an instance lets the bindings resolve their property names
            // before any model is assigned.
            m_bindingSource = new BindingSource {DataSource = typeof(CashFundModel)};
            
            Binding PositionSumBinding = txtPositionSums.Bind<TextBox, CashFundModel>(
                c => c.Text,
                m_bindingSource,
                data => data.PositionSum);
            PositionSumBinding.FormattingEnabled = true;
            // "N2" gives two decimals with the current culture's group separators, e.g. 1234.5
            // shows as 1,234.50 under an English culture.
            PositionSumBinding.FormatString = "N2";

            Binding OrderSumBinding = txtOrdersSum.Bind<TextBox, CashFundModel>(
                c => c.Text,
                m_bindingSource,
                data => data.OrderSum);
            OrderSumBinding.FormattingEnabled = true;
            OrderSumBinding.FormatString = "N2";

            Binding DifferenceBinding = txtDifference.Bind<TextBox, CashFundModel>(
                c => c.Text,
                m_bindingSource,
                data => data.PositionsORdersDiff);
            DifferenceBinding.FormattingEnabled = true;
            DifferenceBinding.FormatString = "N2";
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CashFundModel Model
        {
            // Returns null until a model is assigned, because DataSource then still holds the Type
            // object.
            get { return m_bindingSource.DataSource as CashFundModel; }
            set
            {
                m_bindingSource.DataSource = value;
                // false: only the values are re-read, since the property layout of the new data
                // does not change.
                m_bindingSource.ResetBindings(false);
            }
        }
    }
}
