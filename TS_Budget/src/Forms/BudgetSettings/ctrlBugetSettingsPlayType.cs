/*
 * Shows performance types in an editable grid inside a settings control. The caller hands in the
 * rows and reads them back through the ICtrlBugetSettings data source. The constructor builds the
 * designer layout first, then InitializeDataGrid adjusts the grid and adds two columns.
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

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    /// <summary>
    /// Settings screen for performance types; the name is read-only and only the capacity offset
    /// can be edited.
    /// </summary>
    public class ctrlBugetSettingsPlayType : UserControl,ICtrlBugetSettings
    {
        private IContainer components;
        private ctrlDataClassGrid ctrlDataClassGrid;
        private LabelWithDivider labelWithDivider1;

        public ctrlBugetSettingsPlayType()
        {
            InitializeComponent();
            // InitializeDataGrid must follow InitializeComponent, which creates ctrlDataClassGrid;
            // called earlier, the field would still be null.
            InitializeDataGrid();
        }

        /// <summary>
        /// Runs after InitializeComponent, so these flags replace the designer values; rows can't
        /// be added here, only edited.
        /// </summary>
        private void InitializeDataGrid()
        {
            // AllowDelete is not set here, so the designer's true stays in effect and rows can
            // still be deleted.
            ctrlDataClassGrid.AllowAddNew = false;
            ctrlDataClassGrid.EnableSmartSave = true;
            ctrlDataClassGrid.EnableCursor = true;
            ctrlDataClassGrid.ExtendLastColumn = false;

            ctrlDataClassGrid.Columns.Add(new GridColumn("Name", Resources.ctrlBugetSettingsPlayType_ColumnName_Caption, typeof(string), 200)
            {
                AllowEditing = false
            });
            
            // Bound directly to the row's CapacityOffset and shown with two decimals, for example
            // 1.5 displays as 1.50.
            ctrlDataClassGrid.Columns.Add(new GridColumn("CapacityOffset", Resources.ctrlBugetSettingsPlayType_ColumnCapacity_Caption, typeof(float), 200)    // Auslastung
            {
                Format = "N2"
            });
        }

        #region ICtrlBugetSettings

        /// <summary>
        /// As an explicit interface member, this is reachable only through an ICtrlBugetSettings
        /// reference, and it passes the value straight to the grid without any check.
        /// </summary>
        Object ICtrlBugetSettings.DataGridDataSource
        {
            get { return ctrlDataClassGrid.DataSource; }
            set { ctrlDataClassGrid.DataSource = value; }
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

        /// <summary>
        /// AllowDelete, EnableCursor and EnableSmartSave set here only count where
        /// InitializeDataGrid leaves them alone, so editing them here may have no effect.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ctrlBugetSettingsPlayType));
            ctrlDataClassGrid = new ctrlDataClassGrid();
            labelWithDivider1 = new LabelWithDivider();
            ((ISupportInitialize)ctrlDataClassGrid).BeginInit();
            SuspendLayout();

            ctrlDataClassGrid.AllowDelete = true;
            ctrlDataClassGrid.AllowResizing = AllowResizingEnum.Columns;
            resources.ApplyResources(ctrlDataClassGrid, "ctrlDataClassGrid");
            ctrlDataClassGrid.EnableCursor = false;
            ctrlDataClassGrid.EnableDefaultCancelDialog = false;
            ctrlDataClassGrid.EnableSmartSave = false;
            ctrlDataClassGrid.IsMenuVisible = false;
            ctrlDataClassGrid.Name = "ctrlDataClassGrid";
            ctrlDataClassGrid.ShowButtons = ShowButtonsEnum.Always;

            resources.ApplyResources(labelWithDivider1, "labelWithDivider1");
            labelWithDivider1.Name = "labelWithDivider1";

            Controls.Add(labelWithDivider1);
            Controls.Add(ctrlDataClassGrid);
            Name = "ctrlBugetSettingsPlayType";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)ctrlDataClassGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
