/*
 * Builds a grid of productions with a title column, a price-group lookup and a capacity offset
 * column, plus one unbound column for each cost type marked as Cost. The caller supplies the rows
 * through ICtrlBugetSettings.DataGridDataSource. The unbound cells are read by GetCost and written
 * by SetCost. Both use the column's cost type to find the matching cost entry on the row's
 * production. SetCost creates the entry on the first write and saves it at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Budget.Properties;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    /// <summary>
    /// Budget-Settings uc for Productions
    /// </summary>
    public partial class ctrlBugetSettingsProductions : UserControl, ICtrlBugetSettings
    {
        public ctrlBugetSettingsProductions()
        {
            InitializeComponent();

            // This call must follow InitializeComponent, because it configures the grid instance
            // created there.
            CreateDataGrid();
        }

        private void CreateDataGrid()
        {
            this.ctrlDataClassGrid.AllowAddNew = false;
            this.ctrlDataClassGrid.EnableSmartSave = true;
            this.ctrlDataClassGrid.EnableCursor = true;
            this.ctrlDataClassGrid.ExtendLastColumn = false;

            this.ctrlDataClassGrid.Columns.Add(new GridColumn("Titel", Resources.ctrlBugetSettingsProductions_ColumnTitle_Caption, typeof (string), 200));
            // The lookup lists the cached price groups and shows their ShortName in the cell;
            // AllowNull false means a price group must be chosen.
            this.ctrlDataClassGrid.Columns.Add(new LookupGridColumn("Price", Resources.ctrlBugetSettingsProductions_ColumnPriceGroup_Caption, typeof(ts_DataPreise),80,
                    new GridColumnLookupConfiguration() { ColumnNames = "ShortName,Name", ColumnWidths = "50,100", DisplayMember = "ShortName", AllowNull = false, DataSource = ts_evt.BasicCache.GetData_C<ts_DataPreise_C>(ts_BasicData.Preise) }));
            this.ctrlDataClassGrid.Columns.Add(new GridColumn("CapacityOffset", Resources.ctrlBugetSettingsProductions_ColumnCapacity_Caption, typeof(int), 80) { Format = "N2" });

            // Income types are filtered out, and ordering by ProPerformance fixes the
            // left-to-right order of the cost columns.
            foreach (var costType in ts_evt.BasicCache.GetData_C<DataClasses.CostManagement.ts_DataCostTypes_C>(ts_BasicData.CostType).Where(n => n.CostOrIncome == CostIncome.Cost).OrderBy(n => n.ProPerformance))
            {
                // The cost type is passed as column data, so GetCost and SetCost receive it as
                // colData. The "cost" prefix plus Value gives each column its own name.
                this.ctrlDataClassGrid.Columns.Add(new UnboundGridColumn("cost" + costType.Value, costType.Name.AddWithBrackets(costType.KostenArt.ConvertToString()), typeof(float),
                    GetCost, SetCost, costType)
                {
                    // Cost cells are editable only with Write permission or higher on production
                    // costs; otherwise they are read-only.
                    AllowEditing = ts_DataCostProduction_C.GetPermission() >= DataClasses.Security.ts_enumRight.Write,
                    Format = "N2",
                    Width = 80
                }
                 );
            }

        }

        #region ICtrlBugetSettings Members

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

        #region Databinding
        /// <summary>
        /// Returns null when the row or column data has an unexpected type. Returns 0 when the
        /// production has no entry for that cost type, so an empty cell shows 0.00 without creating
        /// a record.
        /// </summary>
        private object GetCost(object data, object colData)
        {
            var prod = data as ts_DataStueckeSpielzeit;
            var cost = colData as ts_DataCostType;
            if (prod == null || cost == null)
                return null;

            var cp = prod.Production.Costs.FirstOrDefault(aa => aa.Cost == cost); //Find
            if (cp != null)
                return cp.CostValue;
            return 0f;

        }

        private void SetCost(object data, object value, object colData)
        {
            var prod = data as ts_DataStueckeSpielzeit;
            var cost = colData as ts_DataCostType;

            //No actions if invalid input
            if (prod == null || cost == null || value == null)
                return;

            //Parse value
            float v;
            // Text that does not parse, using the current culture, is ignored without any message,
            // and the cell keeps its old value.
            if (float.TryParse(value.ToString(), out v))
            {

                //Find existing
                var cp = prod.Production.Costs.FirstOrDefault(aa => aa.Cost == cost); //find
                // An entry is created only on the first write. It is added to the production's
                // Costs so that later GetCost calls find it.
                if (cp == null)
                {
                    cp = new ts_DataCostProduction_C(Jalbeno.DataClasses.Global.ts_evt.aktConnection, -1).GetNew();
                    cp.Production = prod.Production;
                    cp.Cost = cost;
                    prod.Production.Costs.Add(cp);
                }

                cp.CostValue = v;


                string fehler;
                // A failed save throws with the returned message. By then CostValue has already
                // been changed in memory.
                if (!((ts_DataClass)cp).Save(out fehler))
                    throw new Exception(fehler);
            }
        }

        #endregion
    }
}
