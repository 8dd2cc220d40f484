/*
 * Shows price groups in a grid whose rows carry names, a capacity offset, one value per occupancy
 * level and a maximum income. The grid's data source is exposed through ICtrlBugetSettings, so the
 * caller supplies the rows and reads them back. Construction runs the designer setup first and
 * InitializeGrid second. The second step replaces several designer flags and defines all thirteen
 * columns in display order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Budget.Properties;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    /// <summary>
    /// Bietet das UI der Preisgruppe
    /// </summary>
    public class ctrlBugetSettingsPriceGroups : UserControl, ICtrlBugetSettings
    {
        private IContainer components;
        private ctrlDataClassGrid ctrlDataClassGrid1;
        private LabelWithDivider labelWithDivider1;

        public ctrlBugetSettingsPriceGroups()
        {
            InitializeComponent();
            // The order matters: InitializeGrid writes to ctrlDataClassGrid1, which
            // InitializeComponent creates, and its flag values only win because they are set after
            // the designer's.
            InitializeGrid();
        }

        /// <summary>
        /// Runs after InitializeComponent, so adding and deleting are switched off here even though
        /// the designer enables deletion; only existing price groups can be edited.
        /// </summary>
        private void InitializeGrid()
        {
            // Smart save and the cursor are switched on here, although the designer sets both to
            // false.
            ctrlDataClassGrid1.EnableSmartSave = true;
            ctrlDataClassGrid1.EnableCursor = true;
            ctrlDataClassGrid1.ExtendLastColumn = false;
            ctrlDataClassGrid1.AllowDelete = false;
            ctrlDataClassGrid1.AllowAddNew = false;

            // The short name is read-only, while the long name stays editable.
            ctrlDataClassGrid1.Columns.Add(new GridColumn("ShortName", Resources.ctrlBugetSettingsPriceGroups_ColumnShortName_Caption, typeof(string), 40) { AllowEditing = false });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Name", Resources.ctrlBugetSettingsPriceGroups_ColumnName_Caption, typeof(string), 100));
            // CapacityOffset uses the same float type and N2 format as in the performance type
            // control, for example 1 shows as 1.00.
            ctrlDataClassGrid1.Columns.Add(new GridColumn("CapacityOffset", Resources.ctrlBugetSettingsPriceGroups_ColumnCapacity_Caption, typeof(float), 100)
            {
                Format = "N2"
            });
            // The Till columns hold one value per occupancy level (50, 60, 70, 75, 80, 85, 90, 95,
            // 100); the steps are uneven and the order here is the display order.
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Till50", Resources.ctrlBugetSettingsPriceGroups_ColumnTill50_Caption, typeof(float), 35)
            {
                Format = "N2"
            }); 
            // Each Till column is 35 wide, so the nine levels together take 315 of the row width
            // next to the 240 of the first three columns.
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Till60", Resources.ctrlBugetSettingsPriceGroups_ColumnTill60_Caption, typeof(float), 35)
            {
                Format = "N2"
            });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Till70", Resources.ctrlBugetSettingsPriceGroups_ColumnTill70_Caption, typeof(float), 35)
            {
                Format = "N2"
            });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Till75", Resources.ctrlBugetSettingsPriceGroups_ColumnTill75_Caption, typeof(float), 35)
            {
                Format = "N2"
            });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Till80", Resources.ctrlBugetSettingsPriceGroups_ColumnTill80_Caption, typeof(float), 35)
            {
                Format = "N2"
            });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Till85", Resources.ctrlBugetSettingsPriceGroups_ColumnTill85_Caption, typeof(float), 35)
            {
                Format = "N2"
            });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Till90", Resources.ctrlBugetSettingsPriceGroups_ColumnTill90_Caption, typeof(float), 35)
            {
                Format = "N2"
            });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Till95", Resources.ctrlBugetSettingsPriceGroups_ColumnTill95_Caption, typeof(float), 35)
            {
                Format = "N2"
            });
            // Till100 is the last occupancy level; a further level would need its own column here,
            // placed in display order, and its own caption in Resources.
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Till100", Resources.ctrlBugetSettingsPriceGroups_ColumnTill100_Caption, typeof(float), 35)
            {
                Format = "N2"
            });
            // Double rather than float like the other value columns, keeping more precision for
            // income amounts; shown with two decimals, for example 12500 displays as 12,500.00
            // depending on culture.
            ctrlDataClassGrid1.Columns.Add(new GridColumn("IncomeMax", Resources.ctrlBugetSettingsPriceGroups_ColumnIncomeMax_Caption, typeof (Double), 100) // Max Umsatz
            {
                Format = "N2"
            });
        }
        #region ICtrlBugetSettings

        /// <summary>
        /// As an explicit interface member, this is reachable only through an ICtrlBugetSettings
        /// reference; setting it replaces the grid's data source directly, without checking the
        /// value.
        /// </summary>
        Object ICtrlBugetSettings.DataGridDataSource
        {
            get { return ctrlDataClassGrid1.DataSource; }
            set { ctrlDataClassGrid1.DataSource = value; }
        }

        #endregion

        /// <summary>
        /// Disposes the designer container only when called through Dispose rather than from the
        /// finalizer, then lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout batch the setup, and ApplyResources
        /// loads localized properties from the control's resources. AllowDelete, EnableCursor and
        /// EnableSmartSave set here are later replaced by InitializeGrid, so changing them here
        /// alone has no effect. EnableDefaultCancelDialog, IsMenuVisible and ShowButtons keep these
        /// values.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ctrlBugetSettingsPriceGroups));
            ctrlDataClassGrid1 = new ctrlDataClassGrid();
            labelWithDivider1 = new LabelWithDivider();
            ((ISupportInitialize)ctrlDataClassGrid1).BeginInit();
            SuspendLayout();

            ctrlDataClassGrid1.AllowDelete = true;
            ctrlDataClassGrid1.AllowResizing = AllowResizingEnum.Columns;
            resources.ApplyResources(ctrlDataClassGrid1, "ctrlDataClassGrid1");
            ctrlDataClassGrid1.EnableCursor = false;
            ctrlDataClassGrid1.EnableDefaultCancelDialog = false;
            ctrlDataClassGrid1.EnableSmartSave = false;
            ctrlDataClassGrid1.IsMenuVisible = false;
            ctrlDataClassGrid1.Name = "ctrlDataClassGrid1";
            ctrlDataClassGrid1.ShowButtons = ShowButtonsEnum.Always;

            resources.ApplyResources(labelWithDivider1, "labelWithDivider1");
            labelWithDivider1.Name = "labelWithDivider1";

            Controls.Add(labelWithDivider1);
            Controls.Add(ctrlDataClassGrid1);
            Name = "ctrlBugetSettingsPriceGroups";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)ctrlDataClassGrid1).EndInit();
            ResumeLayout(false);
        }
    }
}
