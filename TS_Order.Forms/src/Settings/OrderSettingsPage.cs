/*
 * Presents the order settings as an options page in which delivery addresses, conditions of
 * payment and transport modes are each edited in their own grid. The constructor builds the layout
 * and, outside the designer, the grid columns. LoadSettings then reads the global OrderSettings
 * from the settings service, or a new one, and binds its lists; SaveSettings writes that same
 * object back and does nothing until LoadSettings has run. Transport modes are stored as plain
 * strings, so they are wrapped in TransportModeDataClass rows for the grid on load and unwrapped
 * on save. Multi-line address and condition texts are changed in a small modal text box dialog
 * opened from a cell button.
 */
#region Using Directives

#region .NET

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

#endregion

#region DevExpress

using DevExpress.Utils;

#endregion

#region Jalbeno

using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.Core.Configuration;

using Jalbeno.Core.Forms.Grid;

#endregion

#region Local

using Jalbeno.Core.Settings;
using Jalbeno.Order.Settings;
using Jalbeno.Order.Forms.Properties;

using DevExpress.XtraEditors;

#endregion

#endregion

namespace Jalbeno.Order.Forms.Settings
{
    /// <summary>
    /// settings page for order
    /// </summary>
    public class OrderSettingsPage : UserControl, IOptionsPage
    {
        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="settingsService"></param>
        public OrderSettingsPage(ISettingsService settingsService)
        {
            // The service is stored before anything else, as LoadSettings and SaveSettings both go
            // through it.
            m_settingsService = settingsService;
            InitializeComponent();

            // In the designer only the layout from InitializeComponent is built; the columns below
            // are added at run time only.
            if (DesignUtilities.InDesignMode)
                return;

            InitializeGrids();
        }

        #endregion

        #region private methods

        /// <summary>
        /// initialize the grids
        /// </summary>
        private void InitializeGrids()
        {
            //delivery addresses
            dcgDeliveryAddresses.Columns.Add(
                new GridColumn(
                    "Name",
                    Resources.OrderSettingsPage_DeliveryAddresses_Name,
                    typeof(string),
                    150
                    )
                );

            // The address column is unbound: its text comes from the lambda rather than a
            // property, and its cell button opens ShowEditorAddress to change the value.
            dcgDeliveryAddresses.Columns.Add(
                new UnboundGridColumn(
                    "#Address",
                    Resources.OrderSettingsPage_DeliveryAddresses_Address,
                    typeof(string),
                    a =>
                    {
                        var data = a as DeliveryAddress;
                        // Line breaks are turned into " | " so a multi-line value fits one grid
                        // row; for example "Line1" + NewLine + "Line2" shows as "Line1 | Line2".
                        if (data != null && data.Address != null)
                            return data.Address.Replace(Environment.NewLine, " | ");

                        // A null Address, or a row that is not a DeliveryAddress, gives an empty
                        // cell.
                        return null;
                    },
                    (a, b) => { a.ToString(); }
                    ) { ButtonAction = ShowEditorAddress });

            dcgDeliveryAddresses.AllowAddNew = true;
            dcgDeliveryAddresses.AllowDelete = true;
            dcgDeliveryAddresses.AllowEditing = true;
            dcgDeliveryAddresses.ExtendLastColumn = true;

            //conditions of payment
            dcgConditionsOfPayment.Columns.Add(
                new GridColumn(
                    "Name",
                    Resources.OrderSettingsPage_DeliveryAddresses_Name,
                    typeof(string),
                    150
                    )
                );

            // Same pattern as the address column, for ConditionOfPayment.Condition, with
            // ShowEditorCondition behind the cell button.
            dcgConditionsOfPayment.Columns.Add(
                new UnboundGridColumn(
                    "#Condition",
                    Resources.OrderSettingsPage_DeliveryAddresses_Address,
                    typeof(string),
                    a => {
                        var data = a as ConditionOfPayment;
                        if (data != null && data.Condition != null)
                            return data.Condition.Replace(Environment.NewLine, " | ");

                        return null;
                    },
                    (a, b) => { a.ToString(); }
                    ) { ButtonAction = ShowEditorCondition });

            dcgConditionsOfPayment.AllowAddNew = true;
            dcgConditionsOfPayment.AllowDelete = true;
            dcgConditionsOfPayment.AllowEditing = true;
            dcgConditionsOfPayment.ExtendLastColumn = true;

            //transport modes
            dcgTransportModes.Columns.Add(
                new GridColumn(
                    "TransportMode",
                    Resources.OrderSettingsPage_TransportMode_Name,
                    typeof(string)
                    )
                );

            // Transport modes get a single bound column and, unlike the other two grids, no
            // extended last column.
            dcgTransportModes.AllowAddNew = true;
            dcgTransportModes.AllowDelete = true;
            dcgTransportModes.AllowEditing = true;
        }

        /// <summary>
        /// Cell button handler for the address column: a row that is not a DeliveryAddress is
        /// ignored, otherwise the edited text replaces Address.
        /// </summary>
        private void ShowEditorAddress(object data)
        {
            var tEntity = data as DeliveryAddress;
            if (tEntity == null)
                return;

            tEntity.Address = ShowEditor(tEntity.Address);
        }

        /// <summary>
        /// Cell button handler for the condition column: a row that is not a ConditionOfPayment is
        /// ignored, otherwise the edited text replaces Condition.
        /// </summary>
        private void ShowEditorCondition(object data)
        {
            var tEntity = data as ConditionOfPayment;
            if (tEntity == null)
                return;

            tEntity.Condition = ShowEditor(tEntity.Condition);
        }

        /// <summary>
        /// Shows a 200 by 200 fixed tool window holding one multi-line text box filled with the
        /// given text, waits until the user closes it and returns whatever the box then holds.
        /// There is no cancel path: closing the window keeps the edits, and unchanged text comes
        /// back as it went in.
        /// </summary>
        private static string ShowEditor(string text)
        {
            Form frm = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, Size = new Size(200, 200) };

            TextBox txt = new TextBox { Multiline = true };
            frm.Controls.Add(txt);

            // Fill docking lets the text box take the whole client area of the dialog.
            txt.Dock = DockStyle.Fill;
            txt.Text = text;

            // ShowDialog is modal, so the return below only runs after the window has been closed.
            frm.ShowDialog();

            return txt.Text;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the order index.
        /// </summary>
        /// <value>The order index.</value>
        public int OrderIndex
        {
            get
            {
                // Constant value; it does not depend on the loaded settings.
                return 10;
            }
        }

        /// <summary>
        /// Gets the caption that is displayed in the settings dialog.
        /// </summary>
        /// <value>The page caption.</value>
        public string PageCaption
        {
            get
            {
                return Resources.OrderSettingsPage_PageCaption;
            }
        }

        /// <summary>
        /// Gets the options control.
        /// </summary>
        /// <value>The options control.</value>
        public object OptionsControl
        {
            get
            {
                // The page itself is the control shown for this options page.
                return this;
            }
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        public void SaveSettings()
        {
            //stop if something was hosed
            if (m_settings == null)
                return;

            // Editing is finished on all three grids before any list is read, so the values
            // written below are those the grids hold at that moment.
            dcgDeliveryAddresses.FinishEditing(false);
            dcgTransportModes.FinishEditing(false);
            dcgConditionsOfPayment.FinishEditing(false);

            // Transport modes are the only list copied back: the grid holds wrapper rows, so their
            // strings are collected into a new list that replaces the old one. Delivery addresses
            // and conditions were handed to the grids as the settings' own lists and are written
            // with m_settings as it stands.
            m_settings.TransportModes = (from tm in m_transportmodes select tm.TransportMode).ToList();
            // The whole OrderSettings object is written as a global setting, matching
            // IsUserSetting being false.
            m_settingsService.SetGlobalSetting(m_settings);
        }

        /// <summary>
        /// Loads settings.
        /// </summary>
        public void LoadSettings()
        {
            //load settings
            m_settings = m_settingsService.GetGlobalSetting<OrderSettings>() ?? new OrderSettings();

            //delivery addresses
            dcgDeliveryAddresses.DataSource = m_settings.DeliveryAddresses;

            //conditions of payment
            dcgConditionsOfPayment.DataSource = m_settings.Conditions;

            //transport modes
            m_transportmodes = (from tm in m_settings.TransportModes
                                select new TransportModeDataClass { TransportMode = tm }).ToList();

            // When no settings are stored, a fresh OrderSettings supplies the lists. The grid here
            // edits TransportModeDataClass wrappers, not m_settings.TransportModes itself, which
            // is why SaveSettings has to rebuild that list.
            dcgTransportModes.DataSource = m_transportmodes;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is user setting.
        /// </summary>
        /// <value>
        /// 	<see langword="true"/> if this instance is user setting; otherwise, <see langword="false"/>.
        /// </value>
        public bool IsUserSetting
        {
            get
            {
                // Settings from this page are global, read with GetGlobalSetting and written with
                // SetGlobalSetting.
                return false;
            }
        }

        /// <summary>
        /// Gets the category in which the setting is added
        /// </summary>
        public string Category
        {
            get
            {
                return Resources.OrderSettingsPage_Category;
            }
        }

        #endregion

        #region private bound properties

        /// <summary>
        /// get/set settings service
        /// </summary>
        private readonly ISettingsService m_settingsService;
        /// <summary>
        /// get/set settings
        /// </summary>
        private OrderSettings m_settings;
        /// <summary>
        /// get/set transport modes
        /// </summary>
        private List<TransportModeDataClass> m_transportmodes;

        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the two FlexGridEx instances created with it in
            // InitializeComponent, so disposing it releases them as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderSettingsPage));
            this.dcgDeliveryAddresses = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.dcgTransportModes = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.fgData = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
            this.lblTransportModes = new System.Windows.Forms.Label();
            this.lblDeliveryAddresses = new System.Windows.Forms.Label();
            this.dcgConditionsOfPayment = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.flexGridEx1 = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
            this.lblConditionsOfPayment = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dcgDeliveryAddresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgTransportModes)).BeginInit();
            this.dcgTransportModes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgConditionsOfPayment)).BeginInit();
            this.dcgConditionsOfPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexGridEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // dcgDeliveryAddresses
            // 
            this.dcgDeliveryAddresses.AllowDelete = true;
            this.dcgDeliveryAddresses.AllowFiltering = false;
            this.dcgDeliveryAddresses.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgDeliveryAddresses.AllowSorting = true;
            resources.ApplyResources(this.dcgDeliveryAddresses, "dcgDeliveryAddresses");
            this.dcgDeliveryAddresses.EnableCursor = false;
            this.dcgDeliveryAddresses.EnableDefaultCancelDialog = false;
            this.dcgDeliveryAddresses.EnableSmartSave = false;
            this.dcgDeliveryAddresses.ExtendColumnNumber = -1;
            this.dcgDeliveryAddresses.ExtendLastColumn = false;
            this.dcgDeliveryAddresses.HighLightRowAlways = false;
            this.dcgDeliveryAddresses.IsMenuVisible = false;
            this.dcgDeliveryAddresses.Name = "dcgDeliveryAddresses";
            this.dcgDeliveryAddresses.PrintOptions = null;
            this.dcgDeliveryAddresses.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Edit;
            this.dcgDeliveryAddresses.ShowDataContextMenueInEmptyAre = false;
            this.dcgDeliveryAddresses.ShowPrintButton = false;
            // 
            // dcgTransportModes
            // 
            this.dcgTransportModes.AllowDelete = true;
            this.dcgTransportModes.AllowFiltering = false;
            this.dcgTransportModes.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgTransportModes.AllowSorting = true;
            resources.ApplyResources(this.dcgTransportModes, "dcgTransportModes");
            this.dcgTransportModes.Controls.Add(this.fgData);
            this.dcgTransportModes.EnableCursor = false;
            this.dcgTransportModes.EnableDefaultCancelDialog = false;
            this.dcgTransportModes.EnableSmartSave = false;
            this.dcgTransportModes.ExtendColumnNumber = -1;
            this.dcgTransportModes.ExtendLastColumn = false;
            this.dcgTransportModes.HighLightRowAlways = false;
            this.dcgTransportModes.IsMenuVisible = false;
            this.dcgTransportModes.Name = "dcgTransportModes";
            this.dcgTransportModes.PrintOptions = null;
            this.dcgTransportModes.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Edit;
            this.dcgTransportModes.ShowDataContextMenueInEmptyAre = false;
            this.dcgTransportModes.ShowPrintButton = false;
            // 
            // fgData
            // 
            this.fgData.AllowDelete = true;
            this.fgData.AutoGenerateColumns = false;
            resources.ApplyResources(this.fgData, "fgData");
            this.fgData.ExtendLastCol = true;
            this.fgData.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            this.fgData.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.fgData.Name = "fgData";
            this.fgData.ParentGrid = null;
            this.fgData.Rows.Count = 1;
            this.fgData.Rows.DefaultSize = 19;
            this.fgData.ShowCursor = true;
            this.fgData.ShowErrors = true;
            this.fgData.StyleInfo = resources.GetString("fgData.StyleInfo");
            this.fgData.UpdateAllSelected = false;
            this.fgData.UseExtendedMultiSelection = false;
            // 
            // lblTransportModes
            // 
            resources.ApplyResources(this.lblTransportModes, "lblTransportModes");
            this.lblTransportModes.Name = "lblTransportModes";
            // 
            // lblDeliveryAddresses
            // 
            resources.ApplyResources(this.lblDeliveryAddresses, "lblDeliveryAddresses");
            this.lblDeliveryAddresses.Name = "lblDeliveryAddresses";
            // 
            // dcgConditionsOfPayment
            // 
            this.dcgConditionsOfPayment.AllowDelete = true;
            this.dcgConditionsOfPayment.AllowFiltering = false;
            this.dcgConditionsOfPayment.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgConditionsOfPayment.AllowSorting = true;
            resources.ApplyResources(this.dcgConditionsOfPayment, "dcgConditionsOfPayment");
            this.dcgConditionsOfPayment.Controls.Add(this.flexGridEx1);
            this.dcgConditionsOfPayment.EnableCursor = false;
            this.dcgConditionsOfPayment.EnableDefaultCancelDialog = false;
            this.dcgConditionsOfPayment.EnableSmartSave = false;
            this.dcgConditionsOfPayment.ExtendColumnNumber = -1;
            this.dcgConditionsOfPayment.ExtendLastColumn = false;
            this.dcgConditionsOfPayment.HighLightRowAlways = false;
            this.dcgConditionsOfPayment.IsMenuVisible = false;
            this.dcgConditionsOfPayment.Name = "dcgConditionsOfPayment";
            this.dcgConditionsOfPayment.PrintOptions = null;
            this.dcgConditionsOfPayment.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Edit;
            this.dcgConditionsOfPayment.ShowDataContextMenueInEmptyAre = false;
            this.dcgConditionsOfPayment.ShowPrintButton = false;
            // 
            // flexGridEx1
            // 
            this.flexGridEx1.AllowDelete = true;
            this.flexGridEx1.AutoGenerateColumns = false;
            resources.ApplyResources(this.flexGridEx1, "flexGridEx1");
            this.flexGridEx1.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            this.flexGridEx1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flexGridEx1.Name = "flexGridEx1";
            this.flexGridEx1.ParentGrid = null;
            this.flexGridEx1.Rows.Count = 1;
            this.flexGridEx1.Rows.DefaultSize = 19;
            this.flexGridEx1.ShowCursor = true;
            this.flexGridEx1.ShowErrors = true;
            this.flexGridEx1.StyleInfo = resources.GetString("flexGridEx1.StyleInfo");
            this.flexGridEx1.UpdateAllSelected = false;
            this.flexGridEx1.UseExtendedMultiSelection = false;
            // 
            // lblConditionsOfPayment
            // 
            resources.ApplyResources(this.lblConditionsOfPayment, "lblConditionsOfPayment");
            this.lblConditionsOfPayment.Name = "lblConditionsOfPayment";
            // 
            // OrderSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dcgConditionsOfPayment);
            this.Controls.Add(this.lblConditionsOfPayment);
            this.Controls.Add(this.dcgTransportModes);
            this.Controls.Add(this.dcgDeliveryAddresses);
            this.Controls.Add(this.lblDeliveryAddresses);
            this.Controls.Add(this.lblTransportModes);
            this.Name = "OrderSettingsPage";
            ((System.ComponentModel.ISupportInitialize)(this.dcgDeliveryAddresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgTransportModes)).EndInit();
            this.dcgTransportModes.ResumeLayout(false);
            this.dcgTransportModes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgConditionsOfPayment)).EndInit();
            this.dcgConditionsOfPayment.ResumeLayout(false);
            this.dcgConditionsOfPayment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexGridEx1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Created first in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Jalbeno.Core.Forms.ctrlDataClassGrid dcgDeliveryAddresses;
        private Jalbeno.Core.Forms.ctrlDataClassGrid dcgTransportModes;
        /// <summary>
        /// Child grid placed inside dcgTransportModes by InitializeComponent.
        /// </summary>
        private Jalbeno.Framework.Forms.FlexGridEx fgData;
        private System.Windows.Forms.Label lblTransportModes;
        private System.Windows.Forms.Label lblDeliveryAddresses;
        private Jalbeno.Core.Forms.ctrlDataClassGrid dcgConditionsOfPayment;
        /// <summary>
        /// Child grid placed inside dcgConditionsOfPayment by InitializeComponent.
        /// </summary>
        private Jalbeno.Framework.Forms.FlexGridEx flexGridEx1;
        private System.Windows.Forms.Label lblConditionsOfPayment;

        #endregion
    }
}
