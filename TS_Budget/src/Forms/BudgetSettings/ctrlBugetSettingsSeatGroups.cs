/*
 * Lays out two grids in a group box. The upper grid shows a read-only name column. The lower grid
 * has two editable string columns, H and Euro. Each grid gets its rows through its own write-only
 * DataSource property, and the grids are not linked in code.
 */
using System.Windows.Forms;
using Jalbeno.Budget.Properties;
using Jalbeno.Core.Forms.Grid;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    /// <summary>
    /// BudgetSettings-Field SeatGroups
    /// </summary>
    public partial class ctrlBugetSettingsSeatGroups : UserControl
    {
        public ctrlBugetSettingsSeatGroups()
        {
            InitializeComponent();

            // This call must follow InitializeComponent, because it configures the grid instances
            // created there.
            CreateDataGrids();
        }

        private void CreateDataGrids()
        {
            this.ctrlDataClassGridBez.AllowAddNew = true;
            this.ctrlDataClassGridBez.EnableSmartSave = true;
            this.ctrlDataClassGridBez.EnableCursor = true;

            // AllowAddNew is on, but the name column is read-only, so new rows cannot get a name
            // typed in this grid.
            this.ctrlDataClassGridBez.Columns.Add(new GridColumn("BezeichnungCol", Resources.ctrlBugetSettingsSeatGroups_ColumnName_Caption, typeof(string), 200) { AllowEditing = false });

            this.ctrlDataClassGridBottom.AllowAddNew = true;
            this.ctrlDataClassGridBottom.EnableSmartSave = true;
            this.ctrlDataClassGridBottom.EnableCursor = true;
            this.ctrlDataClassGridBottom.Columns.Add(new GridColumn("HCol", Resources.ctrlBugetSettingsSeatGroups_ColumnH_Caption, typeof(string), 100));
            this.ctrlDataClassGridBottom.Columns.Add(new GridColumn("EuroCol", Resources.ctrlBugetSettingsSeatGroups_ColumnEuro_Caption, typeof(string), 200));
        }

        #region DataBinding

        /// <summary>
        /// The property is write-only; callers keep their own reference to the data.
        /// </summary>
        public object DataGridBezDataSource
        {
            set
            {
                ctrlDataClassGridBez.DataSource = value;
            }
        }

        public object DataGridBottomDataSource
        {
            set
            {
                ctrlDataClassGridBottom.DataSource = value;
            }
        }

        #endregion
    }
}
