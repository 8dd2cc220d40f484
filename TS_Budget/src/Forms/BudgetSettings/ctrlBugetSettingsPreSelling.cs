/*
 * Edits a list of entries, each with a short name, a name and an English name, in a grid. The
 * control is one page of a settings host, which supplies the rows through
 * ICtrlBugetSettings.DataGridDataSource.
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
    public class ctrlBugetSettingsPreSelling : UserControl,ICtrlBugetSettings
    {
        private IContainer components;
        private ctrlDataClassGrid ctrlDataClassGrid;
        private LabelWithDivider labelWithDivider1;

        public ctrlBugetSettingsPreSelling()
        {
            InitializeComponent();
            InitializeDataGrid();
        }

        /// <summary>
        /// Runs after InitializeComponent and replaces its flags: smart save and the cursor, which
        /// the designer turned off, are switched on, and new rows may be added. Deleting stays
        /// allowed, as the designer set it, and all three columns are editable strings.
        /// </summary>
        private void InitializeDataGrid()
        {
            ctrlDataClassGrid.AllowAddNew = true;
            ctrlDataClassGrid.EnableSmartSave = true;
            ctrlDataClassGrid.EnableCursor = true;
         
            ctrlDataClassGrid.Columns.Add(new GridColumn("KurzCol", Resources.ctrlBugetSettingsPreSelling_ColumnShortName_Caption, typeof(string), 50)); //Kurz
            ctrlDataClassGrid.Columns.Add(new GridColumn("BezeichnungCol", Resources.ctrlBugetSettingsPreSelling_ColumnName_Caption, typeof(string), 120)); //Bezeichnung
            ctrlDataClassGrid.Columns.Add(new GridColumn("englishCol", Resources.ctrlBugetSettingsPreSelling_ColumnEnglishName_Caption, typeof(string), 200)); //Englisch
        }

        #region ICtrlBugetSettings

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

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ctrlBugetSettingsPreSelling));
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
            Name = "ctrlBugetSettingsPreSelling";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)ctrlDataClassGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
