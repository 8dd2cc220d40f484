/*
 * Lists people in a grid whose name columns are read-only and whose capacity column is read from,
 * and written back to, each person's employee record. The control is one page of a settings host
 * through ICtrlBugetSettings. InitializeDataGrid runs after the designer code: it turns on smart
 * save and the cursor, forbids adding rows and adds the columns. The capacity column is unbound.
 * The grid reads it through GetUnboundCapacityOffset and writes it through
 * SetUnboundCapacityOffset, which saves the employee record at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Budget.Properties;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    public class ctrlBudgetSettingsActor : UserControl,ICtrlBugetSettings
    {
        private IContainer components;
        private ctrlDataClassGrid ctrlDataClassGrid;
        private LabelWithDivider labelWithDivider1;

        public ctrlBudgetSettingsActor()
        {
            InitializeComponent();
            InitializeDataGrid();
        }

        private void InitializeDataGrid()
        {
            ctrlDataClassGrid.AllowAddNew = false;
            ctrlDataClassGrid.EnableSmartSave = true;
            ctrlDataClassGrid.EnableCursor = true;
            ctrlDataClassGrid.ExtendLastColumn = false;

            ctrlDataClassGrid.Columns.Add(new GridColumn("Nachname", Resources.ctrlBudgetSettingsActor_ColumnLastName_Caption, typeof(string), 150)
            {
                AllowEditing = false
            }); //"Nachname"
            
            ctrlDataClassGrid.Columns.Add(new GridColumn("Vorname", Resources.ctrlBudgetSettingsActor_ColumnFirstName_Caption, typeof(string), 150)
            {
                AllowEditing = false
            }); //"Vorname"

            ctrlDataClassGrid.Columns.Add(new UnboundGridColumn("Auslastung", Resources.ctrlBudgetSettingsActor_ColumnCapacity_Caption, typeof(float), GetUnboundCapacityOffset, SetUnboundCapacityOffset));    // Auslastung
        }

        #region ICtrlBugetSettings

        Object ICtrlBugetSettings.DataGridDataSource
        {
            get { return ctrlDataClassGrid.DataSource; }
            set { ctrlDataClassGrid.DataSource = value; }
        }

        #endregion


        /// <summary>
        /// Formats the offset with two decimals in the current culture, so 1.5 shows as 1.50 where
        /// the period is the decimal separator. A row that is not ts_DataPersonal, or that has no
        /// employee record, shows an empty string.
        /// </summary>
        static String GetUnboundCapacityOffset(object data)
        {
            var persData = data as ts_DataPersonal;
            if (persData != null && persData.PersEmployee != null)
            {
                return persData.PersEmployee.CapacityOffset.ToString("N2");
            }
            return String.Empty;
        }
        /// <summary>
        /// If the row is not ts_DataPersonal, or the value does not parse as a float in the current
        /// culture, the call returns without changing anything. A person with no employee record
        /// gets a new one from the active connection before the offset is set. The record is then
        /// saved immediately, and a failed save is raised as an exception carrying its error
        /// message.
        /// </summary>
        static void SetUnboundCapacityOffset(object data, Object value)
        {
            var persData = data as ts_DataPersonal;
            float valueF;
            
            if (persData == null || !float.TryParse(value.ToString(), out valueF))
                return;

            if (persData.PersEmployee == null)
                persData.PersEmployee = new ts_DataPersEmployee_C(ts_evt.aktConnection).GetNew();
            persData.PersEmployee.CapacityOffset = valueF;
            string errorMsg;
            if (!persData.PersEmployee.Save(out errorMsg))
            {
                throw new Exception(errorMsg);
            }
        }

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
            var resources = new ComponentResourceManager(typeof(ctrlBudgetSettingsActor));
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
            Name = "ctrlBudgetSettingsActor";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)ctrlDataClassGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
