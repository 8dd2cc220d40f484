/*
 * A WinForms contract-details page that shows which productions a person's contract is assigned
 * to, the work areas it has in departments other than the main one, a budget-relevance flag and a
 * budget item. OnBeforeContractChanging runs the one-time Initialize, which builds the grid
 * columns and the budget lookup, and then clears the old bindings; OnContractChanged then fills
 * both grids and puts the contract into bsContract. The lookup columns get their choices through
 * callbacks: productions from seasons that overlap the contract period, cached per period, and the
 * work areas computed in SetData. OnBeforeSaving and OnBeforeClosing commit pending edits before
 * the contract is saved or the page closes.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;


using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Forms.Grid;

using Jalbeno.Contract;
using Jalbeno.Contract.Forms;
using Jalbeno.Kontakt.Vertraege.Pages;

using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    /// <summary>
    /// The page shows in which production someone participates.
    /// </summary>
    class ProductionPage : ContractDetailsPage
    {
        #region Fields

        /// <summary>
        /// Set at the end of Initialize so that columns, event handlers and lookup settings are
        /// added only once per page instance.
        /// </summary>
        private bool m_isInitialized;
        /// <summary>
        /// Productions last loaded by GetAvailableProductions, reused while m_productionsPeriod
        /// equals the contract period.
        /// </summary>
        private List<ts_DataStueck> m_productions;
        private Zeitraum m_productionsPeriod;
        /// <summary>
        /// Work areas the user may choose in the other-departments grid, rebuilt by each SetData
        /// with a contract; it stays null until the first contract is set.
        /// </summary>
        private IList<ts_DataArbeitsbereich> m_workAreas;

        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionPage" /> class.
        /// </summary>
        public ProductionPage()
        {
            // Runs the designer code first, so the later settings here and in InitializeGrid
            // override designer values.
            InitializeComponent();

            // Binding to the type gives the bindings a schema before any contract exists.
            bsContract.DataSource = typeof (ts_DataPersContract);
            // Registers the yearbook control as one of the contract controls of the base page.
            ContractControls.Add(buehnenJahrbuchContractControl1);

            // The checkbox writes to the contract on every change. The budget item uses the
            // default update mode and writes on validation.
            chkBudgetRelevant.DataBindings.Add("Checked", bsContract, "IsBudgetRelevant", false, DataSourceUpdateMode.OnPropertyChanged);
            cboBudgetItem.DataBindings.Add("EditValue", bsContract, "BudgetItem");

            // Aligns the label spacing of both contract field controls.
            contractFieldControl1.TextToControlDistance = buehnenJahrbuchContractControl1.TextToControlDistance;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the caption of the page.
        /// </summary>
        public override string Caption
        {
            get { return Properties.Resources.ProductionPage_Caption; }
        }

        /// <summary>
        /// Gets the actual controll of the page.
        /// </summary>
        public override UserControl PageControl
        {
            get { return this; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Commits an open grid cell before closing, then lets the contract rebuild its role data
        /// from the assignments that now include that edit.
        /// </summary>
        public override void OnBeforeClosing(CancelEventArgs args)
        {
            // grid fertig editieren lassen
            dcgProductions.FinishEditing(false);

            if (Contract != null)
            {
                Contract.RefreshContractRolle();
            }
        }

        /// <summary>
        /// Commits the budget bindings first, then the production grid edit, and saves the
        /// production grid's pending rows before the other-departments grid and the field control,
        /// so the contract holds every pending value when saving.
        /// </summary>
        protected override void OnBeforeSaving()
        {
            // Pushes pending checkbox and lookup values into the contract before saving.
            bsContract.EndEdit();

            // grid fertig editieren lassen
            dcgProductions.FinishEditing(false);
            dcgProductions.TrySaveUnsavedData();
            gridOtherDepartments.FinishEditing(false);
            contractFieldControl1.Save();
        }

        protected override void OnBeforeContractChanging()
        {
            // Setup runs lazily before the first contract and only once. ResetData then clears
            // bsContract so SetData leaves exactly one contract in it.
            Initialize();
            ResetData();
        }

        protected override void OnContractChanged()
        {
            SetData();
        }

        /// <summary>
        /// Unbinds the production grid and empties bsContract, so no row or binding still points at
        /// the previous contract.
        /// </summary>
        private void ResetData()
        {
            dcgProductions.DataSource = null;
            bsContract.Clear();
        }

        /// <summary>
        /// The budget lookup shows description and number without a header and displays only the
        /// description.
        /// </summary>
        private void Initialize()
        {
            if (m_isInitialized)
            {
                return;
            }
            InitializeGrid();

            cboBudgetItem.Properties.Columns.Add(new LookUpColumnInfo("Description", 200));
            cboBudgetItem.Properties.Columns.Add(new LookUpColumnInfo("Number", 100));
            cboBudgetItem.Properties.DisplayMember = "Description";
            cboBudgetItem.Properties.ShowHeader = false;
            cboBudgetItem.Properties.NullText = string.Empty;
            cboBudgetItem.Properties.NullValuePrompt = string.Empty;
            // Lets the user clear the budget item, which then shows as empty text.
            cboBudgetItem.MakeNullableEditor();
            // The budget items come from the shared basic cache and are loaded once, when
            // Initialize first runs.
            cboBudgetItem.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataBudgetItem_C>(ts_BasicData.BudgetItems);

            m_isInitialized = true;
        }

        /// <summary>
        /// With no contract, both grids are unbound and read-only and the budget lookup is
        /// disabled. With a contract, the grids bind to its production assignments and its non-main
        /// work areas, and editing follows IsContractEditable.
        /// </summary>
        private void SetData()
        {
            if (Contract == null)
            {
                dcgProductions.DataSource = null;
                dcgProductions.AllowEditing = false;
		
				gridOtherDepartments.DataSource = null;
				gridOtherDepartments.AllowEditing = false;
                cboBudgetItem.Enabled = false;
            }
            else
            {
                cboBudgetItem.Enabled = true;
                // The grid binds to the list the contract returns, so the production rows come
                // from the contract.
                dcgProductions.DataSource = Contract.GetProductionAssignments();
                dcgProductions.AllowEditing = IsContractEditable;

                contractFieldControl1.SetContract(Contract, IsContractEditable);

                // The main work area is left out; this grid lists only the other departments.
                gridOtherDepartments.DataSource = Contract.ContractsPerso.Where(n => !n.IsMainWorkArea).ToList();
                // Only work areas from the current user's departments in the contract's module can
                // be chosen. If there are none, the other-departments grid stays read-only.
                m_workAreas = ts_evt.BasicCache
                    .DepartmentOfCurrentUser
                    .Where(n => n.Gruppe.Modul == m_contract.ModulGruppe.Modul)
                    .SelectMany(n => n.Arbeitsbereiche)
                    .ToList();

                // Example: an editable contract whose module matches none of the current user's
                // departments gives an empty m_workAreas, so the grid is read-only.
                // gridOtherDepartments_AddingNew reads the first entry of this list.
                gridOtherDepartments.AllowEditing = IsContractEditable && m_workAreas.Any();
            }

            // The budget checkbox and budget item lookup bind to the current item of bsContract.
            bsContract.Add(Contract);
        }

        /// <summary>
        /// Sets up both grids with add, delete, edit, cancel dialog and smart save, then adds the
        /// lookup and value columns and hooks each grid's AddingNew handler.
        /// </summary>
        private void InitializeGrid()
        {
            // These values are applied after InitializeComponent and override the designer
            // settings.
            dcgProductions.AllowAddNew = true;
            dcgProductions.AllowDelete = true;
            dcgProductions.AllowEditing = true;
            dcgProductions.EnableDefaultCancelDialog = true;
            dcgProductions.EnableSmartSave = true;

            // New production rows are created by dcgProductions_AddingNew, not by the grid itself.
            dcgProductions.AddingNew += dcgProductions_AddingNew;

            // Production lookup column
            var lookup = new LookupGridColumn("Production", Kontakt.Properties.Resources.ProductionPage_ProductionColumnCaption, typeof(ts_DataStueck), 120, new GridColumnLookupConfiguration
            {
                AllowNull = false,
                AutoComplete = true,
                DynamicDataSource = DynamicProductionDataSource,
                DisplayMember = "Titel",
                ColumnNames = "Titel, Inszenierung",
                MultiColumn = true
            });

            // add column
            dcgProductions.Columns.Add(lookup);

            // The other-departments grid gets the same editing flags as the production grid;
            // SetData later limits AllowEditing per contract.
            gridOtherDepartments.AllowAddNew = true;
            gridOtherDepartments.AllowDelete = true;
            gridOtherDepartments.AllowEditing = true;
            gridOtherDepartments.EnableDefaultCancelDialog = true;
            gridOtherDepartments.EnableSmartSave = true;
            // work area lookup column
            var columnWorkArea = new LookupGridColumn("Arbeitsbereich", Kontakt.Properties.Resources.ProductionPage_GridColumn_Caption_Department, typeof(ts_DataArbeitsbereich), 120, new GridColumnLookupConfiguration
            {
                AllowNull = false,
                AutoComplete = true,
                DynamicDataSource = DynamicWorkAreaDataSource,
                DisplayMember = "BezeichnungAbteilungArbeitsbereich",
                ColumnNames = "BezeichnungAbteilungArbeitsbereich",
                MultiColumn = true
            });
            // add column
            gridOtherDepartments.Columns.Add(columnWorkArea);
		    // The PersSort column is the one shown under the position caption.
		    gridOtherDepartments.Columns.Add(new GridColumn("PersSort", Kontakt.Properties.Resources.ProductionPage_GridColumn_Caption_Position, typeof (int)));
			// The start and end date columns are each 60 wide, while the lookup column is 120.
			gridOtherDepartments.Columns.Add(new GridColumn("Start", Kontakt.Properties.Resources.ProductionPage_GridColumn_Caption_From, typeof(DateTime), 60));
			gridOtherDepartments.Columns.Add(new GridColumn("End", Kontakt.Properties.Resources.ProductionPage_GridColumn_Caption_Until, typeof(DateTime), 60));
			
            gridOtherDepartments.AddingNew += gridOtherDepartments_AddingNew;
        }

        /// <summary>
        /// Lookup callback for the production column; the argument is ignored, and null is returned
        /// while there is no contract.
        /// </summary>
        [CanBeNull]
        private object DynamicProductionDataSource([CanBeNull] object o)
        {
            return GetAvailableProductions();
        }

        /// <summary>
        /// Lookup callback for the work-area column; returns the list built by the last SetData
        /// with a contract, without filtering by the argument.
        /// </summary>
        private object DynamicWorkAreaDataSource([CanBeNull] object o)
        {
            return m_workAreas;
        }

        /// <summary>
        /// Returns the productions whose seasons overlap the contract period, loading them again
        /// only when the period differs from the cached one.
        /// </summary>
        [CanBeNull]
        private IList<ts_DataStueck> GetAvailableProductions()
        {
            if (Contract == null)
                return null;

            // The cached list is reused while the contract period is unchanged. The cache is not
            // cleared when the contract changes, so another contract with an equal period gets the
            // same list.
            if (m_productionsPeriod == Contract.Period && m_productions != null)
            {
                return m_productions;
            }

            // Filter productions in same time range as the contract
            var seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(Contract.Period);

            // The filter sets only the seasons, so every production in those seasons is loaded.
            var filter = new ProductionFilter
            {
                Seasons = seasons
            };
            // Productions are loaded for the overlapping seasons, not for the exact contract
            // dates. A production is offered whenever its season overlaps the contract at all.
            m_productions = new ts_DataStueck_C(ts_evt.aktConnection, filter).ToList();
            m_productionsPeriod = Contract.Period;

            return m_productions;
        }

        /// <summary>
        /// Builds a new role record through its data class, returns it as the grid's new row and
        /// attaches it to the current contract.
        /// </summary>
        private void dcgProductions_AddingNew(object sender, AddingNewEventArgs e)
        {
            var NewItem = new ts_DataPersContractRolle_C(ts_evt.aktConnection, -1).GetNew();

            e.NewObject = NewItem;
            // The row is linked to the contract before RefreshContractRolle so the refresh sees
            // it.
            NewItem.PersContract = Contract;
            Contract.RefreshContractRolle();
        }

		/// <summary>
		/// A new row starts with the first allowed work area as its default and is marked as not
		/// the main work area; the user can pick another work area in the lookup column.
		/// </summary>
		private void gridOtherDepartments_AddingNew(object sender, AddingNewEventArgs e)
		{
			// Create new work area
		    var firstWorkArea = m_workAreas.First();
            // The contract service resolved from the dependency container creates the new record
            // for the chosen work area.
            var workArea = Dependency.Resolve<IContractService>().GetNewPersoContract(firstWorkArea);
		    workArea.IsMainWorkArea = false;
			workArea.Vertrag = m_contract;

			// The grid is bound to a copy made by ToList, so the new row is also added to
			// ContractsPerso directly to keep the contract's collection in step.
			m_contract.ContractsPerso.Add(workArea);

			e.NewObject = workArea;
		}

        #endregion Methods

        /// <summary>
        /// Disposes the designer container with its components only on explicit disposal, then lets
        /// the base class dispose the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Code

        /// <summary>
        /// Designer layout: it leaves add/edit, smart save and the cancel dialog off for both
        /// grids, and InitializeGrid later turns them on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionPage));
            this.dcgProductions = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.lblProductions = new System.Windows.Forms.Label();
            this.bsContract = new System.Windows.Forms.BindingSource(this.components);
            this.buehnenJahrbuchContractControl1 = new Jalbeno.Kontakt.Contracts.Pages.BuehnenJahrbuchContractControl();
            this.chkBudgetRelevant = new System.Windows.Forms.CheckBox();
            this.cboBudgetItem = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBudgetItem = new System.Windows.Forms.Label();
            this.contractFieldControl1 = new Jalbeno.Contract.Forms.ContractFieldControl();
            this.gridOtherDepartments = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.lblDepartments = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dcgProductions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOtherDepartments)).BeginInit();
            this.SuspendLayout();
            // 
            // dcgProductions
            // 
            this.dcgProductions.AllowDelete = true;
            this.dcgProductions.AllowFiltering = false;
            this.dcgProductions.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgProductions.AllowSorting = true;
            resources.ApplyResources(this.dcgProductions, "dcgProductions");
            this.dcgProductions.EnableCursor = false;
            this.dcgProductions.EnableDefaultCancelDialog = false;
            this.dcgProductions.EnableSmartSave = false;
            this.dcgProductions.ExtendColumnNumber = -1;
            this.dcgProductions.ExtendLastColumn = false;
            this.dcgProductions.HighLightRowAlways = false;
            this.dcgProductions.IsMenuVisible = false;
            this.dcgProductions.Name = "dcgProductions";
            this.dcgProductions.PrintOptions = null;
            this.dcgProductions.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Editable;
            this.dcgProductions.ShowDataContextMenueInEmptyAre = false;
            this.dcgProductions.ShowPrintButton = false;
            this.dcgProductions.ShowStatus = false;
            // 
            // lblProductions
            // 
            resources.ApplyResources(this.lblProductions, "lblProductions");
            this.lblProductions.Name = "lblProductions";
            // 
            // bsContract
            // 
            this.bsContract.AllowNew = true;
            // 
            // buehnenJahrbuchContractControl1
            // 
            resources.ApplyResources(this.buehnenJahrbuchContractControl1, "buehnenJahrbuchContractControl1");
            this.buehnenJahrbuchContractControl1.Name = "buehnenJahrbuchContractControl1";
            // 
            // chkBudgetRelevant
            // 
            resources.ApplyResources(this.chkBudgetRelevant, "chkBudgetRelevant");
            this.chkBudgetRelevant.Name = "chkBudgetRelevant";
            this.chkBudgetRelevant.UseVisualStyleBackColor = true;
            // 
            // cboBudgetItem
            // 
            resources.ApplyResources(this.cboBudgetItem, "cboBudgetItem");
            this.cboBudgetItem.Name = "cboBudgetItem";
            this.cboBudgetItem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudgetItem.Properties.Buttons"))))});
            // 
            // lblBudgetItem
            // 
            resources.ApplyResources(this.lblBudgetItem, "lblBudgetItem");
            this.lblBudgetItem.Name = "lblBudgetItem";
            // 
            // contractFieldControl1
            // 
            resources.ApplyResources(this.contractFieldControl1, "contractFieldControl1");
            this.contractFieldControl1.Name = "contractFieldControl1";
            // 
            // gridOtherDepartments
            // 
            this.gridOtherDepartments.AllowDelete = true;
            this.gridOtherDepartments.AllowFiltering = false;
            this.gridOtherDepartments.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.gridOtherDepartments.AllowSorting = true;
            resources.ApplyResources(this.gridOtherDepartments, "gridOtherDepartments");
            this.gridOtherDepartments.EnableCursor = false;
            this.gridOtherDepartments.EnableDefaultCancelDialog = false;
            this.gridOtherDepartments.EnableSmartSave = false;
            this.gridOtherDepartments.ExtendColumnNumber = -1;
            this.gridOtherDepartments.ExtendLastColumn = false;
            this.gridOtherDepartments.HighLightRowAlways = false;
            this.gridOtherDepartments.IsMenuVisible = false;
            this.gridOtherDepartments.Name = "gridOtherDepartments";
            this.gridOtherDepartments.PrintOptions = null;
            this.gridOtherDepartments.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Editable;
            this.gridOtherDepartments.ShowDataContextMenueInEmptyAre = false;
            this.gridOtherDepartments.ShowPrintButton = false;
            this.gridOtherDepartments.ShowStatus = false;
            // 
            // lblDepartments
            // 
            resources.ApplyResources(this.lblDepartments, "lblDepartments");
            this.lblDepartments.Name = "lblDepartments";
            // 
            // ProductionPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dcgProductions);
            this.Controls.Add(this.gridOtherDepartments);
            this.Controls.Add(this.lblDepartments);
            this.Controls.Add(this.contractFieldControl1);
            this.Controls.Add(this.cboBudgetItem);
            this.Controls.Add(this.lblBudgetItem);
            this.Controls.Add(this.chkBudgetRelevant);
            this.Controls.Add(this.buehnenJahrbuchContractControl1);
            this.Controls.Add(this.lblProductions);
            this.Name = "ProductionPage";
            ((System.ComponentModel.ISupportInitialize)(this.dcgProductions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOtherDepartments)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Core.Forms.ctrlDataClassGrid dcgProductions;
        private System.Windows.Forms.Label lblProductions;
        /// <summary>
        /// Holds only the contract added by SetData after ResetData has cleared it; the checkbox
        /// and the budget lookup bind to its current item.
        /// </summary>
        private System.Windows.Forms.BindingSource bsContract;
        private BuehnenJahrbuchContractControl buehnenJahrbuchContractControl1;
        private System.Windows.Forms.CheckBox chkBudgetRelevant;
        private LookUpEdit cboBudgetItem;
        private System.Windows.Forms.Label lblBudgetItem;
		private ContractFieldControl contractFieldControl1;
        private Jalbeno.Core.Forms.ctrlDataClassGrid gridOtherDepartments;
        private Label lblDepartments;
        private IContainer components;
    }
}
