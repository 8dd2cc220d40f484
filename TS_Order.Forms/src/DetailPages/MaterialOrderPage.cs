/*
 * Edits one material order: header fields bind through a BindingSource to a single OrderModel, and
 * its positions appear in a grid whose header toolbar is rebuilt with add, save, copy and insert
 * buttons. The constructor runs Init after InitializeComponent, except in design mode. The
 * OrderModel setter must run before the buttons, the tax lookup or new grid rows are used, because
 * those paths dereference m_orderModel. Every position added through the toolbar goes through
 * AddPositionToSource, which re-sorts by Sort and rebinds the grid. Edits and deletions refresh
 * the totals in positionSumGrid1, and that grid's change event makes fgPositions reread its data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Regions;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Order.Forms.Properties;
using Jalbeno.Order.Settings;

namespace Jalbeno.Order.Forms.DetailPages
{
    public partial class MaterialOrderPage : UserControl, IOrderDetailPage, ISaveableContent
    {
        #region private fields

        /// <summary>
        /// The order service is resolved from the container only when first used, not when the page
        /// is built.
        /// </summary>
        private readonly Lazy<IOrderService> m_lazyOrderService = new Lazy<IOrderService>(() => Dependency.Resolve<IOrderService>());

        private readonly ISettingsService m_settingsService;
        private readonly Lazy<IMessageService> m_messageService;

        /// <summary>
        /// Stays null until the OrderModel setter runs.
        /// </summary>
        private OrderModel m_orderModel;

        /// <summary>
        /// Loaded in Init, so it stays null in design mode; InitializeDeliveryAddressMenu checks
        /// for that.
        /// </summary>
        private OrderSettings m_settings;

        #endregion

        // CONSTRUCTORS

        /// <summary> Constructor </summary>
        public MaterialOrderPage(ISettingsService settingsService, Lazy<IMessageService> messageService)
        {
            m_settingsService = settingsService;
            m_messageService = messageService;

            InitializeComponent();

            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            Init();
        }

        #region Private Method

        private void Init()
        {
            // Falls back to default settings when no global setting exists, so later code never
            // sees null here at runtime.
            m_settings = m_settingsService.GetGlobalSetting<OrderSettings>() ?? new OrderSettings();

            // A type as data source gives the BindingSource the OrderModel schema, so the bindings
            // at the end of Init can resolve property names before the setter adds a real model.
            bs.DataSource = typeof (OrderModel);

            fgPositions.AllowAddNew = true;
            fgPositions.EnableCursor = true;

            // Columns appear in the order added; this column's FontStyleAndColor callback colours
            // whole rows by position type.
            fgPositions.Columns.Add(new GridColumn("Sort", Resources.MaterialOrderPage_Column_Position_Caption, typeof(int))
            {
                Width = 30,
                FontStyleAndColor = FontStyleAndColor
            });
            fgPositions.Columns.Add(new GridColumn("ReferenceNo", Resources.MaterialOrderPage_Column_ReferenceNo_Caption, typeof(string))
            {
                Width = 60
            });
            fgPositions.Columns.Add(new GridColumn("Description", Resources.MaterialOrderPage_Column_Description_Caption, typeof(string))
            {
                Width = 380
            });
            fgPositions.Columns.Add(new GridColumn("Quantity", Resources.MaterialOrderPage_Column_Quantity_Caption, typeof(double))
            {
                Width = 30
            });
            fgPositions.Columns.Add(new GridColumn("NetPrice", Resources.MaterialOrderPage_Column_Price_Caption, typeof(double))
            {
                Width = 65,
                Format = "N2",
                TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter
            });
            fgPositions.Columns.Add(new GridColumn("NetPriceTotal", Resources.MaterialOrderPage_Column_Sum_Caption, typeof(double))
            {
                Width = 65,
                Format = "N2",
                TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter
            });
            fgPositions.Columns.Add(new GridColumn("DiscountPercent", Resources.MaterialOrderPage_Column_DiscountPercent_Caption, typeof(double))
            {
                Width = 30,
                Format = "N2",
                TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter
            });
            // The lookup asks TaxesDataSource for its rows, so the choices follow the current
            // order date rather than a fixed list.
            fgPositions.Columns.Add(new LookupGridColumn("Tax", Resources.MaterialOrderPage_Column_SaleTax_Caption.AddWithSpace("%"), typeof(ts_DataTaxes), 40, 
                new GridColumnLookupConfiguration
                {
                    AllowNull = false, // Nutzer wählt alternativ "Leerlassen"
                    ColumnNames = "Name",
                    DisplayMember = "Name",
                    DynamicDataSource = TaxesDataSource
                }) {TextAlign= C1.Win.C1FlexGrid.TextAlignEnum.RightCenter});
            fgPositions.Columns.Add(new GridColumn("Price", Resources.MaterialOrderPage_Column_Total_Caption, typeof(double))
            {
                Width = 65,
                Format = "N2",
                TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter
            });

            // Hidden, but it keeps the position type available as a grid column.
            fgPositions.Columns.Add(new GridColumn("PositionType", Resources.MaterialOrderPage_Column_PositionType_Caption, typeof(ts_DataOrderPos.PositionTypes))
            {
                Visible = false,
            });

            fgPositions.ExtendColumnNumber = 2;
            fgPositions.SelectedDataDeleted += FgPositionsOnSelectedDataDeleted;

            // remove default button for add
            var button = fgPositions.HeaderStrip.Items.Find("btnNew", false).First();
            if (button != null)
            {
                button.Visible = false;
            }

            button = fgPositions.HeaderStrip.Items.Find("btnSaveItem", false).First();
            if (button != null)
            {
                button.Visible = false;
            }

            fgPositions.IsMenuVisible = true;
            // The split button's own click adds a Normal position; AddOrderOnClick reads the
            // position type from the Tag of whichever item raised the click.
            var toolStripSplitButton = new ToolStripSplitButton(ImageResources.Add)
            {
                Tag = ts_DataOrderPos.PositionTypes.Normal
            };
            toolStripSplitButton.ButtonClick += AddOrderOnClick;
            fgPositions.HeaderStrip.Items.Insert(0, toolStripSplitButton);
            var types = ts_Tools.EnumToList<ts_DataOrderPos.PositionTypes>();
            // One drop-down entry per enum value, with the key as Tag and the value as caption.
            foreach (var positionType in types)
            {
                var subButton = new ToolStripButton(positionType.Value);
                subButton.Click += AddOrderOnClick;
                subButton.Tag = positionType.Key;
                toolStripSplitButton.DropDownItems.Add(subButton);
            }

            // Insert Button
            var insert = new ToolStripButton(ImageResources.Insert);
            insert.Click += InsertOnClick;
            fgPositions.HeaderStrip.Items.Insert(1, insert);

            var save = new ToolStripButton(ImageResources.Save);
            save.Click += SaveOnClick;
            // Inserting at index 1 pushes the insert button to index 2; after copy goes in at 2,
            // the order is add, save, copy, insert.
            fgPositions.HeaderStrip.Items.Insert(1, save);


            // Copy Button
            var copy = new ToolStripButton(ImageResources.Copy);
            copy.Click += CopyOnClick;
            fgPositions.HeaderStrip.Items.Insert(2, copy);

            txtNote.DataBindings.Add("Text", bs, "Note");
            txtQuoteNo.DataBindings.Add("Text", bs, "QuoteNo");
            txtlDeliveryAddress.DataBindings.Add("Text", bs, "DeliveryAddress");
            // Formatting is enabled on the date bindings so the nullable picker values convert to
            // and from the model properties.
            dtpDelivaryUntilDate.DataBindings.Add("Value", bs, "DelivaryUntilDate", true);
            dtpQuoteDate.DataBindings.Add("Value", bs, "QuoteDate", true);
        }

        /// <summary>
        /// Saves only the current position through the order service; FinishEditing first commits
        /// any open cell edit. A failure shows the service's message as a warning.
        /// </summary>
        private void SaveOnClick(object sender, EventArgs e)
        {
            fgPositions.FinishEditing();
            var orderPosition = fgPositions.Current as ts_DataOrderPos;
            string message;
            if (!m_lazyOrderService.Value.SaveOrderPosition(orderPosition, out message, true))
            {
                m_messageService.Value.ShowWarning(message);
            }
        }

        private void FgPositionsOnSelectedDataDeleted(object sender, EventArgs eventArgs)
        {
            // Deletions refresh totals with showAll true, edits with false.
            FillCalculation(true);
        }

        /// <summary>
        /// Row style callback: Title rows get a DeepSkyBlue colour, OutOfOffer rows YellowGreen,
        /// and all others the default (null). The cast requires the row objects to be order
        /// positions.
        /// </summary>
        private FontStyleAndColor? FontStyleAndColor(object o)
        {
            var position = (ts_DataOrderPos)o;
            switch (position.PositionType)
            {
                case ts_DataOrderPos.PositionTypes.Title:
                    return new FontStyleAndColor() { Colors = new BackAndForeColor(Color.DeepSkyBlue) };
                case ts_DataOrderPos.PositionTypes.OutOfOffer:
                    return new FontStyleAndColor() { Colors = new BackAndForeColor(Color.YellowGreen) };

                default:
                    return null;
            }
        }

        private void AddOrderOnClick(object sender, EventArgs eventArgs)
        {
            var type = (ts_DataOrderPos.PositionTypes) ((ToolStripItem) sender).Tag;
            AddPositionToSource(m_lazyOrderService.Value.GetNewPos(m_orderModel.Order, type));
            
        }

        /// <summary>
        /// Reuses a free Sort number before the current row if one exists, otherwise shifts the
        /// current and following rows up by one. Example: sorts 1,2,5,6,8 with current 5 have a gap
        /// after 2, so the new row gets 3. With no current row the service's Sort is kept.
        /// </summary>
        private void InsertOnClick(object sender, EventArgs eventArgs)
        {
            var position = m_lazyOrderService.Value.GetNewPos(m_orderModel.Order);
            if (fgPositions.Current != null)
            {
                var currentSort = ((ts_DataOrderPos)fgPositions.Current).Sort;
                var orderPosition = m_orderModel.OrderPositions.Where(n => n.Sort < currentSort)
                                                .OrderBy(n => n.Sort)
                                                .LastOrDefault();
                if (orderPosition != null && orderPosition.Sort < currentSort - 1)
                {
                    // Wir haben eine Lücke, dann benutze diese 
                    position.Sort = orderPosition.Sort + 1;
                }
                else
                {
                    // keit lücke, wähle alle Sort Eigenschaften aus, die größergleich sind und gegeben falls bis To und so befüllt werden müssen
                    var nextSort = currentSort + 1;
                    // Example: sorts 1,4,5,6,8 with current 5 have no gap; 5 becomes 6, 6 becomes
                    // 7, and 8 stops the loop because it is already free. The new row takes 5. The
                    // early break requires the list to be in Sort order, which AddPositionToSource
                    // restores after each add.
                    foreach (var n in m_orderModel.OrderPositions.Where(n => n.Sort >= currentSort))
                    {
                        if (n.Sort >= nextSort)
                        {
                            break;
                        }
                        n.Sort = nextSort;
                        nextSort++;
                    }
                    position.Sort = currentSort;
                }
            }
            AddPositionToSource(position);
        }

        private void CopyOnClick(object sender, EventArgs eventArgs)
        {
            // With no selected row there is nothing to copy.
            if (fgPositions.Current == null)
            {
                return;
            }

            AddPositionToSource(m_lazyOrderService.Value.CopyOrderPosition((ts_DataOrderPos) fgPositions.Current));
        }

        /// <summary>
        /// Appends the position and replaces OrderPositions with a new list sorted by Sort; because
        /// that is a new list, the grid must be rebound to it before the new row can be selected.
        /// </summary>
        private void AddPositionToSource([NotNull] ts_DataOrderPos position)
        {
            m_orderModel.OrderPositions.Add(position);
            m_orderModel.OrderPositions = m_orderModel.OrderPositions
                .OrderBy(n => n.Sort)
                .ToList();
            fgPositions.DataSource = m_orderModel.OrderPositions;
            fgPositions.SelectRow(position);
        }

        /// <summary>
        /// Returns the cached taxes whose validity period contains the order date.
        /// </summary>
        private object TaxesDataSource(object o)
        {
            return ts_evt.BasicCache.GetData_C<ts_DataTaxes_C>(ts_BasicData.Taxes).Where(n => n.ValidPeriod.ContainsDate(m_orderModel.OrderDate, false)).ToList();
        }

        #endregion

        #region IOrderDetailPage members

        public OperationResult CanSave
        {
            // The page has no checks that could block a save.
            get { return OperationResult.Succeeded(); }
        }

        public bool IsDirty
        {
            // Reads only the Order's own flag, and needs OrderModel to be set.
            get { return OrderModel.Order.IsDirty; }
    }

        /// <summary>
        /// Only commits pending grid and header edits into the model; it reports success in all
        /// cases and stores nothing itself.
        /// </summary>
        public OperationResult Save()
        {
            fgPositions.FinishEditing();
            bs.EndEdit();
            return OperationResult.Succeeded();
        }

        [NotNull]
        public OrderModel OrderModel
        {
            get { return m_orderModel; }
            set
            {
                // Null is rejected before any state changes.
                Requires.NotNull(value, "value");
                m_orderModel = value;
                supplierSelector.OrderModel = value;

                // Totals, grid and supplier selector are pointed at the new model first; clearing
                // the BindingSource and adding the model then moves the bound header fields to it.
                FillCalculation(false);
                fgPositions.DataSource = m_orderModel.OrderPositions;
                bs.Clear();
                bs.Add(m_orderModel);
            }
        }

        /// <summary>
        /// Toggles editing for the header fields, the position grid, its toolbar and both child
        /// controls.
        /// </summary>
        public void SetEnabled(bool writableData)
        {
            txtlDeliveryAddress.Enabled = writableData;
            txtNote.Enabled = writableData;
            fgPositions.AllowEditing = writableData;
            fgPositions.HeaderStrip.Enabled = writableData;
            positionSumGrid1.SetEnabled(writableData);
            supplierSelector.SetEnabled(writableData);
            txtQuoteNo.Enabled = writableData;
            dtpQuoteDate.Enabled = writableData;
        }

        /// <summary>
        /// Unlike Save, this ends editing in the supplier selector and the header bindings but not
        /// in the position grid.
        /// </summary>
        public void FinishEditing()
        {
            supplierSelector.FinishEditing();
            bs.EndEdit();
        }

        #endregion

        private void fgPositions_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Rows the user adds directly in the grid are created by the order service for the
            // current order.
            e.NewObject = m_lazyOrderService.Value.GetNewPos(m_orderModel.Order);
        }

        private void fgPositions_AfterEdit(object sender, EventArgs e)
        {
            FillCalculation(false);
        }

        private void FillCalculation(bool showAll)
        {
            positionSumGrid1.FillCalculation(showAll, OrderModel);
        }

        /// <summary>
        /// Rebuilds the menu on every click from the configured delivery addresses, storing each
        /// address in the item's Tag, and opens it just below the link label.
        /// </summary>
        private void InitializeDeliveryAddressMenu()
        {
            ctxDeliveryAddress.Items.Clear();

            if (m_settings == null)
            {
                return;
            }

            foreach (var deliveryAddress in m_settings.DeliveryAddresses)
            {
                var toolStripMenuItem = new ToolStripMenuItem { Text = deliveryAddress.Name, Tag = deliveryAddress.Address };
                toolStripMenuItem.Click += DeliveryAddressItem_Click;
                ctxDeliveryAddress.Items.Add(toolStripMenuItem);
            }

            ctxDeliveryAddress.Show(lblDeliveryAddress, new Point(0, lblDeliveryAddress.Height));
        }


        private void DeliveryAddressItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            m_orderModel.DeliveryAddress = (string)menuItem.Tag;
            // The model is changed directly, so the bindings are reset for the bound text box to
            // show the new address; false means values are reread but the schema is not.
            bs.ResetBindings(false);
        }

        private void lblDeliveryAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            InitializeDeliveryAddressMenu();
        }

        private void positionSumGrid1_CalculationPositionsChanged(object sender, EventArgs e)
        {
            // Positions changed by the sum grid are read back so the position grid shows their new
            // values.
            fgPositions.RereadDataFromDatasource();
        }
    }
}
