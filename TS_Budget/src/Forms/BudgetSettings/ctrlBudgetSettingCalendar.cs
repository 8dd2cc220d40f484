/*
 * Shows calendar days in a grid where the dates are read-only and only the capacity offset can be
 * edited. The control is one page of a settings host, which supplies the rows through
 * ICtrlBugetSettings.DataGridDataSource. The constructor builds the designer layout first. It then
 * runs InitializeGrid, which resolves the colour service, replaces several grid flags and adds the
 * columns. FontStyleAndColor tints each Date cell using that colour service.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    public class ctrlBudgetSettingCalendar : UserControl, ICtrlBugetSettings
    {
        /// <summary>
        /// Resolved in InitializeGrid before any column is added, so it is set by the time the grid
        /// asks FontStyleAndColor to style a row.
        /// </summary>
        private IColorService m_colorService;
        private IContainer components;
        private LabelWithDivider labelWithDivider1;
        private ctrlDataClassGrid ctrlDataClassGrid1;
        private FlexGridEx fgData;

        public ctrlBudgetSettingCalendar()
        {
            InitializeComponent();
            InitializeGrid();
        }

        /// <summary>
        /// Runs after InitializeComponent, so these values replace the designer's: smart save and
        /// the cursor are switched on, and deleting, which the designer allowed, is switched off
        /// together with adding rows.
        /// </summary>
        private void InitializeGrid()
        {
            m_colorService = Dependency.Resolve<IColorService>();

            ctrlDataClassGrid1.EnableSmartSave = true;
            ctrlDataClassGrid1.EnableCursor = true;
            ctrlDataClassGrid1.ExtendLastColumn = false;
            ctrlDataClassGrid1.AllowDelete = false;
            ctrlDataClassGrid1.AllowAddNew = false;
            
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Date", Properties.Resources.ctrlBudgetSettingCalendar_ColumnDate_Caption, typeof(DateTime), 100) // Datum
            {
                AllowEditing = false,
                Format = "d",
                FontStyleAndColor = FontStyleAndColor
            });

            ctrlDataClassGrid1.Columns.Add(new GridColumn("Code", Properties.Resources.ctrlBudgetSettingCalendar_ColumnCode_Caption, typeof(DateTime), 100)
            {
                AllowEditing = false,
                Format = "d"
            });

            ctrlDataClassGrid1.Columns.Add(new GridColumn("CapacityOffset", Properties.Resources.ctrlBugetSettingsPriceGroups_ColumnCapacity_Caption, typeof(Double), 100)
            {
                Format = "N2"
            });
        }

        /// <summary>
        /// Style callback for the Date column, which expects each row object to be a
        /// ts_DataKalender. When the colour service returns Color.Empty for the date, it returns
        /// null and sets no style. Otherwise that colour becomes the cell background, with an empty
        /// fore colour.
        /// </summary>
        private FontStyleAndColor? FontStyleAndColor(object o)
        {
            var day = (ts_DataKalender)o;
            var color = m_colorService.GetColorForDate(day.Date, System.Drawing.Color.Empty, false, false);
            if (color.IsEmpty)
                return null;

            return new FontStyleAndColor() { Colors = new BackAndForeColor(color, System.Drawing.Color.Empty) };
        }

        #region ICtrlBugetSettings

        Object ICtrlBugetSettings.DataGridDataSource
        {
            get { return ctrlDataClassGrid1.DataSource; }
            set { ctrlDataClassGrid1.DataSource = value; }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ctrlBudgetSettingCalendar));
            labelWithDivider1 = new LabelWithDivider();
            ctrlDataClassGrid1 = new ctrlDataClassGrid();
            fgData = new FlexGridEx(components);
            ((ISupportInitialize)ctrlDataClassGrid1).BeginInit();
            ctrlDataClassGrid1.SuspendLayout();
            ((ISupportInitialize)fgData).BeginInit();
            SuspendLayout();

            resources.ApplyResources(labelWithDivider1, "labelWithDivider1");
            labelWithDivider1.Name = "labelWithDivider1";

            ctrlDataClassGrid1.AllowDelete = true;
            ctrlDataClassGrid1.AllowFiltering = false;
            ctrlDataClassGrid1.AllowResizing = AllowResizingEnum.Columns;
            ctrlDataClassGrid1.AllowSorting = true;
            ctrlDataClassGrid1.Controls.Add(fgData);
            resources.ApplyResources(ctrlDataClassGrid1, "ctrlDataClassGrid1");
            ctrlDataClassGrid1.EnableCursor = false;
            ctrlDataClassGrid1.EnableDefaultCancelDialog = false;
            ctrlDataClassGrid1.EnableSmartSave = false;
            ctrlDataClassGrid1.ExtendColumnNumber = -1;
            ctrlDataClassGrid1.ExtendLastColumn = false;
            ctrlDataClassGrid1.HighLightRowAlways = false;
            ctrlDataClassGrid1.IsMenuVisible = false;
            ctrlDataClassGrid1.Name = "ctrlDataClassGrid1";
            ctrlDataClassGrid1.PrintOptions = null;
            ctrlDataClassGrid1.ShowButtons = ShowButtonsEnum.Always;
            ctrlDataClassGrid1.ShowDataContextMenueInEmptyAre = false;
            ctrlDataClassGrid1.ShowPrintButton = false;

            fgData.AllowDelete = true;
            fgData.AutoGenerateColumns = false;
            resources.ApplyResources(fgData, "fgData");
            fgData.ExtendLastCol = true;
            fgData.HighLight = HighLightEnum.WithFocus;
            fgData.KeyActionTab = KeyActionEnum.MoveAcross;
            fgData.Name = "fgData";
            fgData.ParentGrid = null;
            fgData.Rows.Count = 1;
            fgData.Rows.DefaultSize = 19;
            fgData.ShowCursor = true;
            fgData.ShowErrors = true;
            fgData.StyleInfo = resources.GetString("fgData.StyleInfo");
            fgData.UpdateAllSelected = false;
            fgData.UseExtendedMultiSelection = false;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ctrlDataClassGrid1);
            Controls.Add(labelWithDivider1);
            Name = "ctrlBudgetSettingCalendar";
            ((ISupportInitialize)ctrlDataClassGrid1).EndInit();
            ctrlDataClassGrid1.ResumeLayout(false);
            ctrlDataClassGrid1.PerformLayout();
            ((ISupportInitialize)fgData).EndInit();
            ResumeLayout(false);
        }
    }
}
