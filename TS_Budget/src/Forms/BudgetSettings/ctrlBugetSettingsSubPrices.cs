/*
 * Builds a grid of sub-prices with a read-only name column, an average price column and a seats
 * column. The caller supplies the rows through ICtrlBugetSettings.DataGridDataSource.
 */
using System.Windows.Forms;
using Jalbeno.Budget.Properties;
using Jalbeno.Core.Forms.Grid;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    /// <summary>
    /// Budget-Settings uc for SubPrices
    /// </summary>
    public partial class ctrlBugetSettingsSubPrices : UserControl, ICtrlBugetSettings
    {
        public ctrlBugetSettingsSubPrices()
        {
            InitializeComponent();

            CreateDataGrid();
        }

        private void CreateDataGrid()
        {
            // New rows cannot be added in the grid, so every row comes from the supplied data
            // source. Smart save and the cursor are switched on here, overriding the designer's
            // settings.
            this.ctrlDataClassGrid.AllowAddNew = false;
            this.ctrlDataClassGrid.EnableSmartSave = true;
            this.ctrlDataClassGrid.EnableCursor = true;
            this.ctrlDataClassGrid.ExtendLastColumn = false;

            // The name column is read-only, so rows can be identified but not renamed here.
            this.ctrlDataClassGrid.Columns.Add(new GridColumn("Bez", Resources.ctrlBugetSettingsSubPrices_ColumnName_Caption, typeof(string), 80) { AllowEditing = false });
            // The average price is typed as double and shown with the N2 format. Places is an
            // integer column.
            this.ctrlDataClassGrid.Columns.Add(new GridColumn("AvaragePrice", Resources.ctrlBugetSettingsSubPrices_ColumnAveragePriceColumn_Caption, typeof(double), 70) { Format = "N2" });
            this.ctrlDataClassGrid.Columns.Add(new GridColumn("Places", Resources.ctrlBugetSettingsSubPrices_ColumnSeats_Caption, typeof(int), 80));
        }
        #region ICtrlBugetSettings Members

        /// <summary>
        /// This is an explicit interface implementation, so callers reach it only through an
        /// ICtrlBugetSettings reference.
        /// </summary>
        object ICtrlBugetSettings.DataGridDataSource
        {
            get
            {
                return this.ctrlDataClassGrid.DataSource;
            }
            set
            {
                this.ctrlDataClassGrid.DataSource = value;
            }
        }
        #endregion
    }
}
