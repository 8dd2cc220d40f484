/*
 * Lets the user pick one role contract that counts as a role or production fee, lists that
 * production's role-fee costs, and saves the chosen rows against that role contract. The
 * constructor builds the grid columns and fills the selector with tuples. Changing the selection
 * calls LoadCosts, which rebuilds the grid from CostData rows. The OK handler creates any missing
 * production cost records, copies the edited values back and assigns the role contract. On load, a
 * lone eligible role contract is selected automatically.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts
{
    public partial class AddCostDialog : Form
    {
        /// <summary>
        /// Personnel contract whose role contracts fill the selector; set once in the constructor
        /// and read again in AddCostDialog_Load.
        /// </summary>
        private readonly ts_DataPersContract m_contract;

        #region CostData

        /// <summary>
        /// Grid row wrapper: Save and Delete report success without doing anything, and IsNew and
        /// IsDirty always return false, so rows persist nothing themselves and all writing happens
        /// in bntOk_Click.
        /// </summary>
        private class CostData : IDataClass
        {
            /// <summary>
            /// Copies the type and value out of an existing production cost, so grid edits to
            /// CostValue stay on this row until OK copies them back.
            /// </summary>
            public CostData(ts_DataCostProduction productionCost)
            {
                ProductionCost = productionCost;
                CostType = productionCost.Cost;
                CostValue = productionCost.CostValue;
            }

            /// <summary>
            /// Used for cost types the production has no record for yet; ProductionCost stays null,
            /// which tells the OK handler to create one.
            /// </summary>
            public CostData()
            {
            }

            public ts_DataCostProduction ProductionCost { get; set; }

            public ts_DataCostType CostType { get; set; }

            public float CostValue { get; set; }

            /// <summary>
            /// Empty while no production cost exists or it has no role contract; otherwise the
            /// person's full name followed by the role contract period in brackets.
            /// </summary>
            public string Info
            {
                get
                {
                    if (ProductionCost == null || ProductionCost.RoleContract == null)
                    {
                        return string.Empty;
                    }

                    return ProductionCost.RoleContract.PersContract.Person.Fullname + " (" + ProductionCost.RoleContract.Period + ")";
                }
            }

            #region Implementation of IDataClass

            public bool Save(out string message)
            {
                message = string.Empty;
                return true;
            }

            public bool IsNew
            {
                get
                {
                    return false;
                }
            }

            public bool IsDirty
            {
                get
                {
                    return false;
                }
            }



            public bool Delete()
            {
                return true;
            }

            public void RejectChanges()
            {
            }

            #endregion   
        }

        #endregion   

        public AddCostDialog(ts_DataPersContract contract)
        {
            this.m_contract = contract;

            this.InitializeComponent();
            this.InitializeGrid();
            this.InitializeContractSelector();
        }

        /// <summary>
        /// Each item is a tuple: Item1, the role contract, becomes EditValue, and Item2, its text,
        /// is the only visible column. Only role contracts with IsRoleOrProductionFee are offered.
        /// </summary>
        private void InitializeContractSelector()
        {
            lueContracs.Properties.NullValuePromptShowForEmptyValue = true;
            lueContracs.Properties.NullValuePrompt = Resources.AddCostDialog_ContractSelector_NullValuePrompt;
            lueContracs.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo() { FieldName = "Item2" });
            lueContracs.Properties.ValueMember = "Item1";
            lueContracs.Properties.DisplayMember = "Item2";
            lueContracs.Properties.DataSource = m_contract.ContractRolle.Where(c => c.IsRoleOrProductionFee).Select(c => Tuple.Create(c, c.ToString())).ToList();
            lueContracs.Properties.ShowHeader = false;
        }

        /// <summary>
        /// Overrides the designer settings; only CostValue can be edited, and it is shown with two
        /// decimals.
        /// </summary>
        private void InitializeGrid()
        {
            gridCosts.AllowAddNew = false;
            gridCosts.AllowDelete = false;
            gridCosts.EnableCursor = false;
            gridCosts.EnableDefaultCancelDialog = true;
            gridCosts.EnableSmartSave = true;

            //ColumnNames
            gridCosts.Columns.Add(new GridColumn("CostType", Resources.AddCostDialog_GridColumnCaption_CostType, typeof(ts_DataCostType))
            {
                AllowEditing = false,
            });

            gridCosts.Columns.Add(new GridColumn("CostValue", Resources.AddCostDialog_GridColumnCaption_CostValue, typeof(float))
            {
                Format = "N2",
            });

            gridCosts.Columns.Add(new GridColumn("Info", Resources.AddCostDialog_GridColumnCaption_Info, typeof(string))
            {
                AllowEditing = false,
            });
        }

        private void lueContracs_EditValueChanged(object sender, EventArgs e)
        {
            ts_DataPersContractRolle currentContract = lueContracs.EditValue as ts_DataPersContractRolle;
            LoadCosts(currentContract);
        }

        /// <summary>
        /// Example: the production has role-fee costs of types A and B, and the cache holds types
        /// A, B and C, so the grid shows A and B with their stored values, then C with value 0.
        /// Except compares cost types by their equality.
        /// </summary>
        private void LoadCosts(ts_DataPersContractRolle contract)
        {
            if (contract == null)
            {
                gridCosts.DataSource = null;
                gridCosts.AutoSizeCols();
                return;
            }

            var costsAvailable = new ts_DataCostProduction_C(ts_evt.aktConnection, contract.Role.Stueck).Where(c => c.Cost.KostenArt == CostTyps.RollenBztg).ToList();
            var allCosts = ts_evt.BasicCache.GetData_C<ts_DataCostType_C>(ts_BasicData.Kosten).Where(c => c.KostenArt == CostTyps.RollenBztg);
            var costsToAdd = allCosts.Except(costsAvailable.Select(c => c.Cost));

            var data = costsAvailable.Select(c => new CostData(c)).Concat(costsToAdd.Select(c => new CostData { CostType = c })).ToList();
            gridCosts.DataSource = data;
            gridCosts.AutoSizeCols();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// With no contract selected, the dialog still closes with OK without saving anything.
        /// </summary>
        private void bntOk_Click(object sender, EventArgs e)
        {
            ts_DataPersContractRolle currentContract = lueContracs.EditValue as ts_DataPersContractRolle;
            if (currentContract != null)
            {
                // Rows already tied to a role contract are skipped. The query is lazy and re-runs
                // on each Where below, so rows given a new ProductionCost on the next line still
                // match, because its RoleContract is still null.
                var selectedCosts = gridCosts.GetSelectedData().OfType<CostData>().Where(c => c.ProductionCost == null || c.ProductionCost.RoleContract == null);
                selectedCosts.Where(c => c.ProductionCost == null).ForEach(c => CreateProductionCost(c, currentContract));
                selectedCosts.Where(c => c.ProductionCost != null).ForEach(c => c.ProductionCost.CostValue = c.CostValue);

                // New records were already saved once in CreateProductionCost; here each one gets
                // the role contract and is saved again.
                foreach (var productionCost in selectedCosts.Where(c => c.ProductionCost != null).Select(c => c.ProductionCost))
                {
                    productionCost.RoleContract = currentContract;
                    productionCost.Save();
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The null check stops a second record being created for the same row. The new record is
        /// linked to the role's production, and the caller assigns the role contract afterwards.
        /// </summary>
        private void CreateProductionCost(CostData costData, ts_DataPersContractRolle currentContract)
        {
            if (costData.ProductionCost != null)
            {
                return;
            }
            ts_DataCostProduction productionCost = new ts_DataCostProduction_C(ts_evt.aktConnection, -1).GetNew();

            productionCost.Cost = costData.CostType;
            productionCost.CostValue = costData.CostValue;
            productionCost.Production = currentContract.Role.Stueck;
            productionCost.Save();

            costData.ProductionCost = productionCost;
        }

        /// <summary>
        /// With exactly one eligible role contract, it is selected so the user need not pick it.
        /// </summary>
        private void AddCostDialog_Load(object sender, EventArgs e)
        {
            if (m_contract.ContractRolle.Count(r => r.IsRoleOrProductionFee) == 1)
            {
                lueContracs.SelectFirstItem();
            }
        }
    }
}
