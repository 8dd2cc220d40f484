/*
 * Shows an order's price calculation in a flex grid: six fixed rows (list price, discount, price,
 * cash discount, cash price, freight), then two rows for each cached tax, then customs and a sum
 * row. FillCalculation stores and binds the model, rebuilds this layout through
 * AddCalculationRows, fills it from an OrderPriceCalculator and hides rows with zero values unless
 * asked to show all. Edits are limited to the percent and cost cells. AfterEdit writes them back
 * to the model, adds or deletes freight and customs positions, raises CalculationPositionsChanged
 * and refills the grid. FillCalculation must run before any edit or menu click, because these use
 * m_orderModel.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework.Extensions;
using Jalbeno.Order.Forms.Properties;
using Jalbeno.Order.Settings;
using TSGlobals = Jalbeno.DataClasses.Global;

namespace Jalbeno.Order.Forms
{
	public partial class PositionSumGrid : UserControl
	{
		#region --------------- Eigene Membervariablen ---------------

		/// <summary>
		/// Fixed row positions, valid because AddCalculationRows cuts the grid back to six rows.
		/// Column 0 holds captions, column 1 the value or editable percent, and column 2 the
		/// discount amounts.
		/// </summary>
		private const int NetPriceRowIndex = 0;
		private const int DiscountRowIndex = 1;
		private const int PriceRowIndex = 2; // Preis
		private const int CashDiscountRowIndex = 3;
		private const int CashPriceRowIndex = 4; // Skontopreis
		private const int FreightRowIndex = 5; // Fracht

		/// <summary>
		/// Maps each cached tax to its net-value row; the tax-amount row is always the next one.
		/// Rebuilt on every AddCalculationRows.
		/// </summary>
		private Dictionary<ts_DataTaxes, int> m_salseDictRowIndex;
		/// <summary>
		/// Customs and sum rows follow the tax blocks, so they move with the tax count: with 3
		/// taxes, rows 6 to 11 hold taxes, customs is 12 and sum is 13.
		/// </summary>
		private int m_customsRowIndex;
		private int m_sumRowIndex;

		private OrderModel m_orderModel;
		private OrderSettings m_settings;
		public event EventHandler CalculationPositionsChanged;

		protected virtual void OnCalculationPositionsChanged()
		{
			// The handler is copied first so an unsubscribe between the null check and the call
			// cannot leave a null delegate.
			EventHandler calculationPositionsChanged = CalculationPositionsChanged;
			if (calculationPositionsChanged != null)
			{
				calculationPositionsChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Lazy defers the container lookup until first use, so only an edit or a menu click
		/// resolves these services.
		/// </summary>
		private readonly Lazy<IOrderService> m_lazyOrderService = new Lazy<IOrderService>(() => Dependency.Resolve<IOrderService>());
		private readonly Lazy<ISettingsService> m_settingsService = new Lazy<ISettingsService>(() => Dependency.Resolve<ISettingsService>());

		#endregion

		#region --------------- Construction and Initializing ---------------

		public PositionSumGrid()
		{
			InitializeComponent();

			// In the designer, service resolution and resource binding are skipped.
			if (DesignUtilities.InDesignMode)
				return;

			Initialize();
		}

		private void Initialize()
		{
			// A type as data source gives the binding a schema, so the text box binding below can
			// exist before any model is added.
			bs.DataSource = typeof(OrderModel);

			btnShowEmptySumRows.Image = ImageResources.Add_8x8;

			txtConditionsOfPayment.DataBindings.Add("Text", bs, "ConditionsOfPayment");
		}

		/// <summary>
		/// Initialisiert das Zahlungsbedingungsmenü
		/// </summary>
		private void InitializeConditionsOfPaymentMenu()
		{
			ctxConditionsOfPayment.Items.Clear();

			// Settings are loaded once and kept. The menu items themselves are rebuilt on every
			// click.
			if (m_settings == null)
				m_settings =  m_settingsService.Value.GetGlobalSetting<OrderSettings>();

			foreach (ConditionOfPayment Condition in m_settings.Conditions)
			{
				// The Tag carries the condition text that ConditionsOfPaymentItem_Click writes
				// into the model.
				var tsm = new ToolStripMenuItem { Text = Condition.Name, Tag = Condition.Condition };
				tsm.Click += ConditionsOfPaymentItem_Click;
				ctxConditionsOfPayment.Items.Add(tsm);
			}

			ctxConditionsOfPayment.Show(lblConditionsOfPayment, new System.Drawing.Point(0, lblConditionsOfPayment.Height));
		}

		private void lblConditionsOfPayment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			InitializeConditionsOfPaymentMenu();
		}

		private void btnShowEmptySumRows_Click(object sender, EventArgs e)
		{
			// Refills with showAll set, so rows whose values are zero become visible too.
			FillCalculation(true, m_orderModel);
		}

		private void ConditionsOfPaymentItem_Click(object sender, EventArgs e)
		{
			// Writes to the model; the bindings are reset so the text box bound in Initialize shows
			// the change.
			m_orderModel.ConditionsOfPayment = (string)((ToolStripMenuItem)sender).Tag;
			bs.ResetBindings(false);
		}

		private void fgCalculation_AfterEdit(object sender, RowColEventArgs e)
		{
			object data = fgCalculation.GetData(e.Row, e.Col);

			// A cleared cell is reset to 0 without touching the model or refilling the grid.
			if (data == null)
			{
				fgCalculation.SetData(e.Row, e.Col, 0);
				return;
			}

			// Unboxing: the edited cell must hold a boxed double.
			double value = (double)data;

			if (e.Row == DiscountRowIndex)
				m_orderModel.DiscountPercent = value;
			else if (e.Row == CashDiscountRowIndex)
				m_orderModel.CashDiscountPercent = value;
			else if ((e.Row == FreightRowIndex) || (e.Row == m_customsRowIndex))
			{
				{
					// A value of 0 deletes every position of this type. Any other value updates
					// the first such position, creating it through the order service if none
					// exists. When a position is created, subscribers are notified both here and
					// after the price is set.
					ts_DataOrderPos.PositionTypes type = e.Row == FreightRowIndex ? ts_DataOrderPos.PositionTypes.Freight : ts_DataOrderPos.PositionTypes.Customs;
					if (value == 0)
						m_orderModel.OrderPositions.Where(n => n.PositionType == type).ForEach(n => n.Delete());
					else
					{
						var op = m_orderModel.OrderPositions.FirstOrDefault(n => n.PositionType == type);
						if (op == null)
						{
							op = m_lazyOrderService.Value.GetNewPos(m_orderModel.Order, type);
							op.Description = type.ConvertToString();
							m_orderModel.OrderPositions.Add(op);

							OnCalculationPositionsChanged();
						}

						op.NetPrice = value;
					}
				}
				OnCalculationPositionsChanged();
			}

			FillCalculation(true, m_orderModel);
		}

		private void fgCalculation_BeforeEdit(object sender, RowColEventArgs e)
		{
			// Cancels the edit unless it is in column 1 of the discount, cash discount, freight or
			// customs row.
			if (!((e.Row == DiscountRowIndex) || (e.Row == PositionSumGrid.CashDiscountRowIndex)) || (e.Col != 1))
				if (!((e.Row == FreightRowIndex) || (e.Row == m_customsRowIndex)) || (e.Col != 1))
					e.Cancel = true;
		}

		#endregion

		#region --------------- Eigene Methoden ---------------

		public void FillCalculation(bool showAll, OrderModel orderModel)
		{
			// The binding source holds this one model, so the conditions-of-payment text box shows
			// its value.
			m_orderModel = orderModel;
			bs.Clear();
			bs.Add(orderModel);

			// AddCalculationRows reads m_orderModel, so it must come after the assignment above.
			AddCalculationRows();

			OrderPriceCalculator OPC = new OrderPriceCalculator(m_orderModel.Order);

			fgCalculation.SetData(NetPriceRowIndex, 1, OPC.ListPrice);

			// A row shows when showAll is set or its amount is positive. For example, with no
			// discount and showAll false, both the discount and price rows are hidden.
			fgCalculation.Rows[DiscountRowIndex].Visible = showAll || OPC.DiscountValue > 0;
			fgCalculation.SetData(DiscountRowIndex, 2, OPC.DiscountValue);

			fgCalculation.Rows[PriceRowIndex].Visible = showAll || OPC.DiscountValue > 0;
			fgCalculation.SetData(PriceRowIndex, 1, OPC.DiscountPrice);
			fgCalculation.Rows[CashDiscountRowIndex].Visible = showAll || OPC.CashDiscountValue > 0;
			fgCalculation.SetData(CashDiscountRowIndex, 2, OPC.CashDiscountValue);
			fgCalculation.Rows[CashPriceRowIndex].Visible = showAll || OPC.CashDiscountValue > 0;
			fgCalculation.SetData(CashPriceRowIndex, 1, OPC.ChashPrice);
			fgCalculation.Rows[FreightRowIndex].Visible = showAll || OPC.FreightValue > 0;
			fgCalculation.SetData(FreightRowIndex, 1, OPC.FreightValue);

			// Tax positions without a tax are skipped. The dictionary indexer throws if a tax is
			// not among the cached keys.
			foreach (TaxPositions TP in OPC.TaxPositionList.Where(n => n.Taxe != null))
			{
				fgCalculation.SetData(m_salseDictRowIndex[TP.Taxe], 1, TP.SumNetPrice);
				fgCalculation.Rows[m_salseDictRowIndex[TP.Taxe]].Visible = true;
				fgCalculation.SetData(m_salseDictRowIndex[TP.Taxe] + 1, 1, TP.TaxValues);
				fgCalculation.Rows[m_salseDictRowIndex[TP.Taxe] + 1].Visible = true;
			}

			// Row 6 is the first tax block's net-value row when any tax is cached. With exactly
			// one tax position, it shows only when there is freight. With none, it keeps its
			// earlier setting.
			if (OPC.TaxPositionList.Count == 1)
				fgCalculation.Rows[6].Visible = OPC.FreightValue > 0;
			else if (OPC.TaxPositionList.Count > 1)
				fgCalculation.Rows[6].Visible = true;

			fgCalculation.Rows[m_customsRowIndex].Visible = showAll || OPC.CustomsValue > 0;
			fgCalculation.SetData(m_customsRowIndex, 1, OPC.CustomsValue);
			fgCalculation.SetData(m_sumRowIndex, 1, OPC.EndPrice);


			((C1.Win.C1FlexGrid.Util.BaseControls.ScrollableControl)fgCalculation).EndUpdate();
		}

		/// <summary>
		/// Rebuilds the whole layout: captions, merged value cells, styles and hidden tax rows. Row
		/// indices are recomputed from the current tax cache.
		/// </summary>
		private void AddCalculationRows()
		{
			fgCalculation.Styles.Normal.Border.Style = BorderStyleEnum.None;
			fgCalculation.Styles.Fixed.Border.Style = BorderStyleEnum.None;

			CellStyle fixedBoldStyle = fgCalculation.Styles.Add("fixedbold", fgCalculation.Styles.Fixed);
			fixedBoldStyle.Font = new System.Drawing.Font(fgCalculation.Styles.Fixed.Font, System.Drawing.FontStyle.Bold);
			fixedBoldStyle.Border.Style = BorderStyleEnum.None;

			CellStyle boldStyle = fgCalculation.Styles.Add("bold", fgCalculation.Styles.Normal);
			boldStyle.Font = new System.Drawing.Font(fgCalculation.Styles.Fixed.Font, System.Drawing.FontStyle.Bold);
			boldStyle.Border.Style = BorderStyleEnum.None;

			((C1.Win.C1FlexGrid.Util.BaseControls.ScrollableControl)fgCalculation).BeginUpdate();

			fgCalculation.MergedRanges.Clear();

			// Truncating to six rows drops the tax, customs and sum rows of the previous build, so
			// repeated calls do not pile up rows.
			fgCalculation.Rows.Count = 6;

			// Value rows merge columns 1 and 2. The discount rows stay unmerged because column 1
			// holds the percent and column 2 the amount.
			fgCalculation.MergedRanges.Add(fgCalculation.GetCellRange(NetPriceRowIndex, 1, NetPriceRowIndex, 2));
			fgCalculation.SetCellStyle(NetPriceRowIndex, 0, fixedBoldStyle);
			fgCalculation.SetData(NetPriceRowIndex, 0, Resources.PositionSumGrid_ListPrice_Caption);
			fgCalculation.SetCellStyle(NetPriceRowIndex, 1, fgCalculation.Styles.Fixed);

			fgCalculation.SetData(DiscountRowIndex, 0, Resources.PositionSumGrid_DiscountPercentageValue_Caption);
			// The percent comes straight from the model. FillCalculation adds the calculated
			// amount in column 2.
			fgCalculation.SetData(DiscountRowIndex, 1, m_orderModel.DiscountPercent);

			fgCalculation.SetData(PriceRowIndex, 0, Resources.PositionSumGrid_NetPurchasePrice);

			fgCalculation.MergedRanges.Add(fgCalculation.GetCellRange(PriceRowIndex, 1, PriceRowIndex, 2));
			fgCalculation.SetCellStyle(PriceRowIndex, 1, fgCalculation.Styles.Fixed);

			fgCalculation.SetData(CashDiscountRowIndex, 0, Resources.PositionSumGrid_CashDiscount_Caption);
			fgCalculation.SetData(CashDiscountRowIndex, 1, m_orderModel.CashDiscountPercent);

			fgCalculation.SetData(CashPriceRowIndex, 0, Resources.PositionSumGrid_CashPrice_Caption);

			fgCalculation.MergedRanges.Add(fgCalculation.GetCellRange(CashPriceRowIndex, 1, CashPriceRowIndex, 2));
			fgCalculation.SetCellStyle(CashPriceRowIndex, 1, fgCalculation.Styles.Fixed);

			fgCalculation.SetData(FreightRowIndex, 0, Resources.PositionSumGrid_Freight_Caption);


			fgCalculation.MergedRanges.Add(fgCalculation.GetCellRange(FreightRowIndex, 1, FreightRowIndex, 2));

			int rowindex = 6;

			m_salseDictRowIndex = new Dictionary<ts_DataTaxes, int>();

			// Each cached tax gets a hidden net-value row and a hidden tax row. FillCalculation
			// reveals them only for taxes that occur in the order.
			foreach (ts_DataTaxes T in TSGlobals.ts_evt.BasicCache.GetData_C<ts_DataTaxes_C>(Global.ts_BasicData.Taxes))
			{
				m_salseDictRowIndex.Add(T, rowindex);

				fgCalculation.Rows.Add();
				fgCalculation.SetData(rowindex, 0, string.Format(Resources.PositionSumGrid_NetValue_Caption, T.Name));
				fgCalculation.MergedRanges.Add(fgCalculation.GetCellRange(rowindex, 1, rowindex, 2));
				fgCalculation.Rows[rowindex].Visible = false;
				fgCalculation.SetCellStyle(rowindex, 1, fgCalculation.Styles.Fixed);

				fgCalculation.Rows.Add();
				fgCalculation.SetData(rowindex + 1, 0, string.Format(Resources.PositionSumGrid_Salse_Tax_Caption, T.Name));
				fgCalculation.MergedRanges.Add(fgCalculation.GetCellRange(rowindex + 1, 1, rowindex + 1, 2));
				fgCalculation.Rows[rowindex + 1].Visible = false;

				rowindex += 2;
			}

			m_customsRowIndex = rowindex;

			fgCalculation.Rows.Add();
			fgCalculation.SetData(m_customsRowIndex, 0, Resources.PositionSumGrid_Customs_Caption);
			fgCalculation.MergedRanges.Add(fgCalculation.GetCellRange(m_customsRowIndex, 1, m_customsRowIndex, 2));

			// The sum row is always last, directly after customs.
			m_sumRowIndex = m_customsRowIndex + 1;

			fgCalculation.Rows.Add();
			fgCalculation.SetData(m_sumRowIndex, 0, Resources.PositionSumGrid_Sum_Caption);
			fgCalculation.SetCellStyle(m_sumRowIndex, 0, fixedBoldStyle);

			fgCalculation.MergedRanges.Add(fgCalculation.GetCellRange(m_sumRowIndex, 1, m_sumRowIndex, 2));
			fgCalculation.SetCellStyle(m_sumRowIndex, 1, fgCalculation.Styles.Fixed);

			((C1.Win.C1FlexGrid.Util.BaseControls.ScrollableControl)fgCalculation).EndUpdate();
		}

		/// <summary>
		/// Switches the text box, the show-all button and grid editing. The link label is left as
		/// it is.
		/// </summary>
		public void SetEnabled(bool writableData)
		{
			txtConditionsOfPayment.Enabled = writableData;
			btnShowEmptySumRows.Enabled = writableData;
			fgCalculation.AllowEditing = writableData;
		}

		#endregion
	}
}
