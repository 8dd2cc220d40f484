/*
 * Shows and edits the planning data of one contract's ContractPerso by binding it through
 * bsVertragPerso to lookups, text and spin editors, a checkbox and two grids: time-account payout
 * rules and part-time periods. The constructor sets up the lookup editors and registers the child
 * contract controls. Before a contract switch, OnBeforeContractChanging runs Initialize, whose
 * bindings and columns are created once, and then empties the binding source. OnContractChanged
 * then calls SetData, which applies the lock state, fills the lookups and adds the new
 * ContractPerso and its collections. Before saving or closing, the bound fields are committed
 * first and the grid rows are saved after.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Microsoft.Win32;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Forms;
using Jalbeno.Kontakt.Contracts.Pages;
using Infralution.Localization;

namespace Jalbeno.Kontakt.Vertraege.Pages
{
	/// <summary>
	/// A contract page that edits the planning fields of ContractPerso and also hosts the
	/// basic-terms, ensemble, time-account-forward and salary controls.
	/// </summary>
	internal class PersoInfoPage : Jalbeno.Kontakt.Contracts.Pages.ContractDetailsPage
	{

		/// <summary>
		/// Set to true by the first Initialize call and never reset, so that bindings, columns and
		/// AddingNew handlers are attached only once for the page's lifetime.
		/// </summary>
		private bool m_initialized;

		/// <summary>
		/// Resolved from the dependency container only when Value is first read.
		/// </summary>
		private readonly Lazy<Jalbeno.Core.Interfaces.IUserService> m_userService;

		public PersoInfoPage()
		{
			this.InitializeComponent();
			// In the designer the lookups are not set up and m_userService stays null.
			if (DesignUtilities.InDesignMode)
			{
				return;
			}
			// The factory runs on the first read of Value, so building the page does not contact
			// the container.
			m_userService = new Lazy<Jalbeno.Core.Interfaces.IUserService>(() => Dependency.Resolve<Jalbeno.Core.Interfaces.IUserService>());
			ContractControls.Add(contractBasicsControl1);
			ContractControls.Add(ensembleContractControl1);
			// The copy-shift lookup shows one column, PersonName, with no header. Its null text
			// and prompt are empty, so an unset value shows as a blank field.
			var cboCstColumns = cboCopyShiftFromContract.Properties.Columns;
			cboCstColumns.Add(new LookUpColumnInfo("PersonName"));
			cboCopyShiftFromContract.Properties.DisplayMember = "PersonName";
			cboCopyShiftFromContract.Properties.ShowHeader = false;
			cboCopyShiftFromContract.Properties.NullText = string.Empty;
			cboCopyShiftFromContract.Properties.NullValuePrompt = string.Empty;
			// Unlike the two lookups below, this one also shows the empty prompt when the value is
			// empty and not only when it is null.
			cboCopyShiftFromContract.Properties.NullValuePromptShowForEmptyValue = true;
		    cboCopyShiftFromContract.MakeNullableEditor();

			// The list of work-area groups is set per contract in SetData, because it depends on
			// the contract's module.
			cboArbeitsbereichsgruppe.Properties.Columns.Add(new LookUpColumnInfo("Name"));
			cboArbeitsbereichsgruppe.Properties.DisplayMember = "Name";
			cboArbeitsbereichsgruppe.Properties.ShowHeader = false;
			cboArbeitsbereichsgruppe.Properties.NullText = string.Empty;
			cboArbeitsbereichsgruppe.Properties.NullValuePrompt = string.Empty;
		    cboArbeitsbereichsgruppe.MakeNullableEditor();
            
            // The model list does not change between contracts, so Initialize fills its data
            // source once from the basic cache.
            cboModell.Properties.Columns.Add(new LookUpColumnInfo("Name"));
			cboModell.Properties.DisplayMember = "Name";
			cboModell.Properties.ShowHeader = false;
			cboModell.Properties.NullText = string.Empty;
			cboModell.Properties.NullValuePrompt = string.Empty;
		    cboModell.MakeNullableEditor();

		    ContractControls.Add(contractBasicsControl1);
            ContractControls.Add(ensembleContractControl1);
			ContractControls.Add(ctrlTimeAccountForwads1);
			ContractControls.Add(salaryControl);
		}

		/// <summary>
		/// Locks or unlocks the editors and the part-time grid. For the time-account grid, only
		/// editing is set here; add and delete follow in SetData.
		/// </summary>
		private void Locked(bool locked)
		{
			// For every editor, true disables it and false enables it. For the part-time grid,
			// smart-save is turned off along with add, delete and edit.
			cboArbeitsbereichsgruppe.Enabled = !locked;
			cboCopyShiftFromContract.Enabled = !locked;
			cboModell.Enabled = !locked;
			txtMaxStunden.Enabled = !locked;
			numTagImModell.Enabled = !locked;
			gTimeAccountUsage.AllowEditing = !locked;
			gWorkinTime.AllowAddNew = !locked;
			gWorkinTime.AllowDelete = !locked;
			gWorkinTime.AllowEditing = !locked;
			gWorkinTime.EnableSmartSave = !locked;

		}


		/// <summary>
		/// This runs before the page switches to another contract, so the previous ContractPerso
		/// leaves the binding source before SetData adds the next one.
		/// </summary>
		protected override void OnBeforeContractChanging()
		{
			// Initialize runs first so the binding source is typed and bound before it is cleared
			// and refilled by SetData.
			Initialize();

			ResetData();
		}

		public override void OnBeforeClosing(System.ComponentModel.CancelEventArgs e)
		{
			// EndEdit pushes pending edits from the bound controls into ContractPerso before the
			// grids save their rows.
			bsVertragPerso.EndEdit();
			gWorkinTime.TrySaveUnsavedData();
			gTimeAccountUsage.TrySaveUnsavedData();
		}

        protected override void OnBeforeSaving()
		{
			// The same order as on closing: commit the bound fields, then save the grid rows.
			bsVertragPerso.EndEdit();
			gWorkinTime.TrySaveUnsavedData();
			gTimeAccountUsage.TrySaveUnsavedData();
		}

		/// <summary>
		/// Fills the page from the contract that is now current.
		/// </summary>
		protected override void OnContractChanged()
		{
			SetData();
		}


		private void ResetData()
		{
            // After Clear the bound editors have no current item until SetData adds the next
            // ContractPerso.
            bsVertragPerso.Clear();
		}

		private void SetData()
		{
			// Must run before the AllowEditing reads at the end of this method.
			Locked(!IsContractEditable);

		    // The copy-shift lookup is offered only if some contact category has the
		    // ContractCopy_Pers address type; otherwise the combo and its label are hidden.
		    var contactCategories = ts_evt.BasicCache.GetData_C<DataClasses.Personal.ts_DataContactCategory_C>(ts_BasicData.ts_CONST_DataContactCategory).Where(n => n.Adressart == DataClasses.Personal.ts_DataContactCategory.ts_Adressart.ContractCopy_Pers).ToList();
            // If the categories exist but ContractPerso is null, neither branch runs. The combo
            // then keeps its earlier data source and enabled state.
            if (contactCategories.Count > 0 && Contract.ContractPerso != null)
		    {
		        // The candidate contracts are limited to the current contract's work-area roster
		        // types and to the ContractCopy_Pers categories found above.
		        var filter = new DataClasses.Personal.ContractFilter
                {
                    Department = Contract.ContractPerso.Arbeitsbereich.DienstplanArten,
                    ContactCategories = contactCategories
                };
                // The list is loaded through the active connection with this filter; its Count
                // decides whether the combo is enabled.
                var lookup = new DataClasses.Personal.ts_DataPersContract_C(DataClasses.Global.ts_evt.aktConnection, filter);
                cboCopyShiftFromContract.Properties.DataSource = lookup;
                // An empty contract list leaves the combo disabled.
                cboCopyShiftFromContract.Enabled = lookup.Count > 0 && IsContractEditable;
		    }
		    else if (contactCategories.Count == 0)
		    {
                // Nothing in this page sets Visible back to true, so once hidden the combo and its
                // label stay hidden for every later contract.
                cboCopyShiftFromContract.Visible = false;
                lblCopyShiftFrom.Visible = false;
		    }

		    // Only work-area groups flagged with the contract's module can be picked.
		    cboArbeitsbereichsgruppe.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(ts_BasicData.ts_CONST_DataABGruppe).Where(n => n.Module.IsFlaggedWith(this.m_contract.ModulGruppe.Modul)).ToList();


			if (Contract.ContractPerso != null)
			{
				// The binding source holds just the current ContractPerso; ResetData empties it
				// before the next contract.
				bsVertragPerso.Add(Contract.ContractPerso);

				// Both grids edit the ContractPerso's own collections. With a null ContractPerso,
				// they keep whatever data sources they had before.
				gTimeAccountUsage.DataSource = Contract.ContractPerso.TimeAccountUsage;
				gWorkinTime.DataSource = Contract.ContractPerso.ContractPartTimePeriods;
				
			}
			// The salary control receives the contract even when ContractPerso is null.
			salaryControl.Contract = Contract;

			// These copy AllowEditing, which Locked set just above, so the time-account grid's
			// add, delete and smart-save follow the lock state. This must stay after the Locked
			// call.
			gTimeAccountUsage.AllowAddNew = gTimeAccountUsage.AllowEditing;
			gTimeAccountUsage.EnableSmartSave = gTimeAccountUsage.AllowEditing;
			gTimeAccountUsage.AllowDelete = gTimeAccountUsage.AllowEditing;
		}

		/// <summary>
		/// The page title comes from the localized string resources.
		/// </summary>
		public override string Caption
		{
			get
			{
				return PersoInfoPage_SR.PageCaption;
			}
		}

		/// <summary>
		/// The page hosts itself as its own control.
		/// </summary>
		public override System.Windows.Forms.UserControl PageControl
		{
			get
			{
				return this;
			}
		}


		/// <summary>
		/// The string literals in this method are property names of the bound class, not text shown
		/// to the user.
		/// </summary>
		[System.ComponentModel.Localizable(false)]
		private void Initialize()
		{
			// Bindings and grid columns are added only once; a second run would bind the same
			// properties again and duplicate the columns.
			if (!m_initialized)
			{
				// Setting a type instead of an instance gives the binding source the property
				// list, so the bindings below can be created while it is still empty.
				bsVertragPerso.DataSource = typeof(DataClasses.Personal.ts_DataPersContractPerso);
				// With NullValue null, clearing the lookup writes null to StdABGruppe.
				cboArbeitsbereichsgruppe.DataBindings.Add(new Binding("EditValue", bsVertragPerso, "StdABGruppe", true) { NullValue = null });
				cboCopyShiftFromContract.DataBindings.Add(new Binding("EditValue", bsVertragPerso, "CopyShiftFromContract", true) { NullValue = null });
				cboModell.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataZyklen_C>(ts_BasicData.ts_CONST_DataZyklen);
				cboModell.DataBindings.Add(new Binding("EditValue", bsVertragPerso, "Zyklus", true) { NullValue = null });

				// OnPropertyChanged writes every spin change at once, not only when focus leaves.
				numTagImModell.DataBindings.Add("Value", bsVertragPerso, "ZyklusWo", true, DataSourceUpdateMode.OnPropertyChanged);
				// This binding uses the default update mode, so MaxStunden is written when the
				// textbox validates, for example on leaving it, and not on each keystroke.
				txtMaxStunden.DataBindings.Add("Text", bsVertragPerso, "MaxStunden");

				// The checkbox is enabled only while a work-time model (Zyklus) is chosen, because
				// BindingOnFormat maps null to false and any value to true.
				var binding2 = chkUseWorkTomeModelDebit.DataBindings.Add("Enabled",bsVertragPerso, "Zyklus");
				binding2.FormattingEnabled = true;
				binding2.Format += BindingOnFormat;
				// Checked uses the default mode, so the part-time grid's Enabled binding only
				// changes after the checkbox validates.
				chkUseWorkTomeModelDebit.DataBindings.Add("Checked", bsVertragPerso, "UseWorkTimeModelDebit");


                

				// The part-time grid is enabled only while UseWorkTimeModelDebit is false, because
				// binding_Format negates the value.
				var binding = gWorkinTime.DataBindings.Add("Enabled", bsVertragPerso, "UseWorkTimeModelDebit");
				binding.FormattingEnabled = true;
				binding.Format += binding_Format;



				// These two methods add the grid columns and attach the AddingNew handlers, so
				// they belong inside the one-time block.
				InitTimeAccount();
				InitContractPartTimePeriods();

			}
			// Set outside the if block, but only the first call can change it.
			m_initialized = true;
		}

        private void BindingOnFormat(object sender, ConvertEventArgs e)
        {
            // For example, with a model selected this gives true and with none it gives false.
            e.Value = e.Value != null;
        }

        /// <summary>
        /// For example, UseWorkTimeModelDebit true gives Enabled false, and false gives Enabled
        /// true.
        /// </summary>
        void binding_Format(object sender, System.Windows.Forms.ConvertEventArgs e)
        {
            // Checked gives false and unchecked gives true, so the grid is disabled while the
            // model's debit is used.
            e.Value = !((bool)e.Value);

        }


        /// <summary>
        /// Supplies the object for a new grid row. GetNew creates it from a collection built on the
        /// active connection.
        /// </summary>
        private void gTimeAccountUsage_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            // Each new row is linked to the open contract's ContractPerso so that it is saved with
            // it.
            ts_DataTimeAccountUsage usage = new ts_DataTimeAccountUsage_C(ts_evt.aktConnection, -1).GetNew();
            // m_contract is the same contract that SetData read through Contract, so the row joins
            // the ContractPerso that the grid is showing.
            usage.ContractPerso = m_contract.ContractPerso;
            e.NewObject = usage;
        }
		

		/// <summary>
		/// Works the same way as the time-account handler: each new part-time period is created on
		/// the active connection and linked to the open contract's ContractPerso.
		/// </summary>
		private void gWorkinTime_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
		{
			DataClasses.Personal.ts_DataContractPartTimePeriods partTimePeriod = new DataClasses.Personal.ts_DataContractPartTimePeriods_C(ts_evt.aktConnection, -1).GetNew();
			partTimePeriod.ContractPerso = m_contract.ContractPerso;
			e.NewObject = partTimePeriod;
		}

		private void InitTimeAccount()
		{
			// The last column stretches over the remaining grid width.
			gTimeAccountUsage.ExtendLastColumn = true;

		    // Credit accounts are left out, so payout rules can only name non-credit time
		    // accounts.
		    var zeitkonten = ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.ts_CONST_DataZeitkonten).Where(n=>!n.IsCredit).ToList();

			// The account column is a lookup that shows Name and does not accept null, so each
			// rule must name an account.
			gTimeAccountUsage.Columns.Add(new LookupGridColumn("TimeAccount", PersoInfoPage_SR.Column_Account_Caption, typeof(ts_DataZeitkonten), 80, new GridColumnLookupConfiguration() { AllowNull = false, ColumnNames="Name", DisplayMember="Name",DataSource =zeitkonten}));
			gTimeAccountUsage.Columns.Add(new GridColumn("PayFrom", PersoInfoPage_SR.Column_From_Caption, typeof(float), 40));
			// PayTo may be left empty; PayFrom may not.
			gTimeAccountUsage.Columns.Add(new GridColumn("PayTo", PersoInfoPage_SR.Column_To_Caption, typeof(float?), 40));
			// The percentage is a double and PayOutBeforeFactor is a bool column. The last
			// argument of each column is its width.
			gTimeAccountUsage.Columns.Add(new GridColumn("PayOutPercentage", "%", typeof(double), 40));
            gTimeAccountUsage.Columns.Add(new GridColumn("PayOutBeforeFactor",Properties.Resources.PersoInfoPage_Column_PayOutBeforeFactor_Caption, typeof(bool), 40));

			// Attached only here, and Initialize runs this method once, so each new row is created
			// by exactly one handler call.
			gTimeAccountUsage.AddingNew += gTimeAccountUsage_AddingNew;
		}

		private void InitContractPartTimePeriods()
		{
			gWorkinTime.ExtendLastColumn = true;

			// ShortestDayNames always starts with Sunday (index 0), so Monday takes [1] and Sunday
			// [0] to list the columns Monday to Sunday; in en-US, [1] is "Mo" and [0] is "Su".
			string[] weekDays = CultureManager.ApplicationUICulture.DateTimeFormat.ShortestDayNames;

			// Both date columns are nullable, so a period can be saved without a start or an end
			// date.
			gWorkinTime.Columns.Add(new GridColumn("StartDate", PersoInfoPage_SR.Column_From_Caption , typeof(DateTime?),60));
			gWorkinTime.Columns.Add(new GridColumn("EndDate", PersoInfoPage_SR.Column_To_Caption,typeof(DateTime?),60));
			gWorkinTime.Columns.Add(new GridColumn("WorkPercent", "%" ,typeof(Double),32));
			// Each weekday column binds a string property ending in MinutesUI, so the minutes are
			// entered as text, not as numbers.
			gWorkinTime.Columns.Add(new GridColumn("MonMinutesUI", weekDays[1], typeof(String), 32));
			gWorkinTime.Columns.Add(new GridColumn("TueMinutesUI", weekDays[2] , typeof(String), 32));
			gWorkinTime.Columns.Add(new GridColumn("WedMinutesUI", weekDays[3] , typeof(String), 32));
			gWorkinTime.Columns.Add(new GridColumn("ThuMinutesUI",weekDays[4] , typeof(String), 32));
			gWorkinTime.Columns.Add(new GridColumn("FriMinutesUI",weekDays[5],typeof(String),32));
			gWorkinTime.Columns.Add(new GridColumn("SatMinutesUI", weekDays[6], typeof(String), 32));
			gWorkinTime.Columns.Add(new GridColumn("SunMinutesUI", weekDays[0],typeof(String), 32));
			gWorkinTime.Columns.Add(new GridColumn("Notes", PersoInfoPage_SR.Column_Notes_Caption, typeof(String), 28));
			gWorkinTime.AddingNew += gWorkinTime_AddingNew;
		}


		/// <summary>
		/// The components container holds the binding source and both flex grids, which were
		/// created with it. They are disposed here before the base page.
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
		/// This layout was built in the designer. The positions and texts come from the page's
		/// resources, and each BeginInit call is matched by an EndInit call at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersoInfoPage));
			this.txtMaxStunden = new System.Windows.Forms.TextBox();
			this.lblMaxStunden = new System.Windows.Forms.Label();
			this.lblArbeitsbereichsgruppe = new System.Windows.Forms.Label();
			this.numTagImModell = new System.Windows.Forms.NumericUpDown();
			this.lblTagImModell = new System.Windows.Forms.Label();
			this.lblModell = new System.Windows.Forms.Label();
			this.bsVertragPerso = new System.Windows.Forms.BindingSource(this.components);
			this.lbSonstiges = new System.Windows.Forms.LabelWithDivider();
			this.lblCopyShiftFrom = new System.Windows.Forms.Label();
			this.lblPlanning = new System.Windows.Forms.LabelWithDivider();
			this.lblTimeAccountUsage = new System.Windows.Forms.Label();
			this.gTimeAccountUsage = new Jalbeno.Core.Forms.ctrlDataClassGrid();
			this.fgData = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
			this.gWorkinTime = new Jalbeno.Core.Forms.ctrlDataClassGrid();
			this.fgWorkingTime = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
			this.lblWorkingTime = new System.Windows.Forms.Label();
			this.salaryControl = new Jalbeno.Kontakt.Contracts.SalaryControl();
			this.contractBasicsControl1 = new Jalbeno.Kontakt.Contracts.Pages.ContractBasicsControl();
			this.ensembleContractControl1 = new Jalbeno.Kontakt.Contracts.Pages.EnsembleContractControl();
			this.ctrlTimeAccountForwads1 = new Jalbeno.Kontakt.Contracts.Pages.ctrlTimeAccountForwads();
			this.lblSalary = new System.Windows.Forms.Label();
			this.cboModell = new DevExpress.XtraEditors.LookUpEdit();
			this.cboArbeitsbereichsgruppe = new DevExpress.XtraEditors.LookUpEdit();
			this.cboCopyShiftFromContract = new DevExpress.XtraEditors.LookUpEdit();
			this.chkUseWorkTomeModelDebit = new System.Windows.Forms.CheckBox();
			 ((System.ComponentModel.ISupportInitialize)(this.numTagImModell)).BeginInit();
			 ((System.ComponentModel.ISupportInitialize)(this.bsVertragPerso)).BeginInit();
			 ((System.ComponentModel.ISupportInitialize)(this.gTimeAccountUsage)).BeginInit();
			this.gTimeAccountUsage.SuspendLayout();
			 ((System.ComponentModel.ISupportInitialize)(this.fgData)).BeginInit();
			 ((System.ComponentModel.ISupportInitialize)(this.gWorkinTime)).BeginInit();
			this.gWorkinTime.SuspendLayout();
			 ((System.ComponentModel.ISupportInitialize)(this.fgWorkingTime)).BeginInit();
			 ((System.ComponentModel.ISupportInitialize)(this.cboModell.Properties)).BeginInit();
			 ((System.ComponentModel.ISupportInitialize)(this.cboArbeitsbereichsgruppe.Properties)).BeginInit();
			 ((System.ComponentModel.ISupportInitialize)(this.cboCopyShiftFromContract.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// txtMaxStunden
			// 
			resources.ApplyResources(this.txtMaxStunden, "txtMaxStunden");
			this.txtMaxStunden.Name = "txtMaxStunden";
			// 
			// lblMaxStunden
			// 
			resources.ApplyResources(this.lblMaxStunden, "lblMaxStunden");
			this.lblMaxStunden.Name = "lblMaxStunden";
			// 
			// lblArbeitsbereichsgruppe
			// 
			resources.ApplyResources(this.lblArbeitsbereichsgruppe, "lblArbeitsbereichsgruppe");
			this.lblArbeitsbereichsgruppe.Name = "lblArbeitsbereichsgruppe";
			// 
			// numTagImModell
			// 
			resources.ApplyResources(this.numTagImModell, "numTagImModell");
			this.numTagImModell.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numTagImModell.Name = "numTagImModell";
			// 
			// lblTagImModell
			// 
			resources.ApplyResources(this.lblTagImModell, "lblTagImModell");
			this.lblTagImModell.Name = "lblTagImModell";
			// 
			// lblModell
			// 
			resources.ApplyResources(this.lblModell, "lblModell");
			this.lblModell.Name = "lblModell";
			// 
			// lbSonstiges
			// 
			resources.ApplyResources(this.lbSonstiges, "lbSonstiges");
			this.lbSonstiges.Name = "lbSonstiges";
			// 
			// lblCopyShiftFrom
			// 
			resources.ApplyResources(this.lblCopyShiftFrom, "lblCopyShiftFrom");
			this.lblCopyShiftFrom.Name = "lblCopyShiftFrom";
			// 
			// lblPlanning
			// 
			resources.ApplyResources(this.lblPlanning, "lblPlanning");
			this.lblPlanning.Name = "lblPlanning";
			// 
			// lblTimeAccountUsage
			// 
			resources.ApplyResources(this.lblTimeAccountUsage, "lblTimeAccountUsage");
			this.lblTimeAccountUsage.Name = "lblTimeAccountUsage";
			// 
			// gTimeAccountUsage
			// 
			this.gTimeAccountUsage.AllowDelete = true;
			this.gTimeAccountUsage.AllowFiltering = false;
			this.gTimeAccountUsage.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
			this.gTimeAccountUsage.AllowSorting = true;
			resources.ApplyResources(this.gTimeAccountUsage, "gTimeAccountUsage");
			this.gTimeAccountUsage.Controls.Add(this.fgData);
			this.gTimeAccountUsage.EnableCursor = false;
			this.gTimeAccountUsage.EnableDefaultCancelDialog = false;
			this.gTimeAccountUsage.EnableSmartSave = false;
			this.gTimeAccountUsage.ExtendColumnNumber = ((short)(0));
			this.gTimeAccountUsage.HighLightRowAlways = false;
			this.gTimeAccountUsage.IsMenuVisible = false;
			this.gTimeAccountUsage.Name = "gTimeAccountUsage";
			this.gTimeAccountUsage.PrintOptions = ((Jalbeno.Framework.GridPrintOptions)(null));
			this.gTimeAccountUsage.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.gTimeAccountUsage.ShowDataContextMenueInEmptyAre = false;
			this.gTimeAccountUsage.ShowPrintButton = false;
			this.gTimeAccountUsage.ShowStatus = false;
			// 
			// fgData
			// 
			this.fgData.AllowDelete = true;
			this.fgData.AutoGenerateColumns = false;
			this.fgData.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
			resources.ApplyResources(this.fgData, "fgData");
			this.fgData.EditOptions = ((C1.Win.C1FlexGrid.EditFlags)(C1.Win.C1FlexGrid.EditFlags.AllowDragAndDrop));
			this.fgData.ExtendLastCol = true;
			this.fgData.Name = "fgData";
			this.fgData.ParentGrid = ((C1.Win.C1FlexGrid.C1FlexGrid)(null));
			this.fgData.Rows.Count = 1;
			this.fgData.Rows.DefaultSize = 20;
			this.fgData.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.fgData.ShowCursor = true;
			this.fgData.ShowErrors = true;
			this.fgData.StyleInfo = resources.GetString("fgData.StyleInfo");
			this.fgData.UpdateAllSelected = false;
			this.fgData.UseExtendedMultiSelection = false;
			// 
			// gWorkinTime
			// 
			this.gWorkinTime.AllowDelete = true;
			this.gWorkinTime.AllowFiltering = false;
			this.gWorkinTime.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
			this.gWorkinTime.AllowSorting = true;
			resources.ApplyResources(this.gWorkinTime, "gWorkinTime");
			this.gWorkinTime.Controls.Add(this.fgWorkingTime);
			this.gWorkinTime.EnableCursor = false;
			this.gWorkinTime.EnableDefaultCancelDialog = false;
			this.gWorkinTime.EnableSmartSave = false;
			this.gWorkinTime.ExtendColumnNumber = ((short)(0));
			this.gWorkinTime.HighLightRowAlways = false;
			this.gWorkinTime.IsMenuVisible = false;
			this.gWorkinTime.Name = "gWorkinTime";
			this.gWorkinTime.PrintOptions = ((Jalbeno.Framework.GridPrintOptions)(null));
			this.gWorkinTime.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.gWorkinTime.ShowDataContextMenueInEmptyAre = false;
			this.gWorkinTime.ShowPrintButton = false;
			this.gWorkinTime.ShowStatus = false;
			// 
			// fgWorkingTime
			// 
			this.fgWorkingTime.AllowDelete = true;
			this.fgWorkingTime.AutoGenerateColumns = false;
			resources.ApplyResources(this.fgWorkingTime, "object_43ff3772_7dda_4dea_9aa5_d147aaf61d4d");
			this.fgWorkingTime.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.fgWorkingTime.ExtendLastCol = true;
			this.fgWorkingTime.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.fgWorkingTime.Name = "object_43ff3772_7dda_4dea_9aa5_d147aaf61d4d";
			this.fgWorkingTime.ParentGrid = ((C1.Win.C1FlexGrid.C1FlexGrid)(null));
			this.fgWorkingTime.Rows.Count = 1;
			this.fgWorkingTime.Rows.DefaultSize = 20;
			this.fgWorkingTime.ShowCursor = true;
			this.fgWorkingTime.ShowErrors = true;
			this.fgWorkingTime.StyleInfo = resources.GetString("object_43ff3772_7dda_4dea_9aa5_d147aaf61d4d.StyleInfo");
			this.fgWorkingTime.UpdateAllSelected = false;
			this.fgWorkingTime.UseExtendedMultiSelection = false;
			// 
			// lblWorkingTime
			// 
			resources.ApplyResources(this.lblWorkingTime, "lblWorkingTime");
			this.lblWorkingTime.Name = "lblWorkingTime";
			// 
			// salaryControl
			// 
			resources.ApplyResources(this.salaryControl, "salaryControl");
			this.salaryControl.FeeEntryTypes = Jalbeno.DataClasses.Personal.ts_DataPersContractRolle.FeeEntryType.ValueType;
			this.salaryControl.IsContractEditable = false;
			this.salaryControl.Name = "salaryControl";
			// 
			// contractBasicsControl1
			// 
			resources.ApplyResources(this.contractBasicsControl1, "contractBasicsControl1");
			this.contractBasicsControl1.IsContractEditable = false;
			this.contractBasicsControl1.Name = "contractBasicsControl1";
			// 
			// ensembleContractControl1
			// 
			resources.ApplyResources(this.ensembleContractControl1, "ensembleContractControl1");
			this.ensembleContractControl1.IsContractEditable = false;
			this.ensembleContractControl1.Name = "ensembleContractControl1";
			// 
			// ctrlTimeAccountForwads1
			// 
			resources.ApplyResources(this.ctrlTimeAccountForwads1, "ctrlTimeAccountForwads1");
			this.ctrlTimeAccountForwads1.IsContractEditable = false;
			this.ctrlTimeAccountForwads1.Name = "ctrlTimeAccountForwads1";
			// 
			// lblSalary
			// 
			resources.ApplyResources(this.lblSalary, "lblSalary");
			this.lblSalary.Name = "lblSalary";
			// 
			// cboModell
			// 
			resources.ApplyResources(this.cboModell, "cboModell");
			this.cboModell.Name = "cboModell";
			this.cboModell.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboModell.Properties.Buttons"))))});
			// 
			// cboArbeitsbereichsgruppe
			// 
			resources.ApplyResources(this.cboArbeitsbereichsgruppe, "cboArbeitsbereichsgruppe");
			this.cboArbeitsbereichsgruppe.Name = "cboArbeitsbereichsgruppe";
			this.cboArbeitsbereichsgruppe.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboArbeitsbereichsgruppe.Properties.Buttons"))))});
			// 
			// cboCopyShiftFromContract
			// 
			resources.ApplyResources(this.cboCopyShiftFromContract, "cboCopyShiftFromContract");
			this.cboCopyShiftFromContract.Name = "cboCopyShiftFromContract";
			this.cboCopyShiftFromContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCopyShiftFromContract.Properties.Buttons"))))});
			// 
			// chkUseWorkTomeModelDebit
			// 
			resources.ApplyResources(this.chkUseWorkTomeModelDebit, "chkUseWorkTomeModelDebit");
			this.chkUseWorkTomeModelDebit.Name = "chkUseWorkTomeModelDebit";
			this.chkUseWorkTomeModelDebit.UseVisualStyleBackColor = true;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkUseWorkTomeModelDebit);
			this.Controls.Add(this.cboCopyShiftFromContract);
			this.Controls.Add(this.cboArbeitsbereichsgruppe);
			this.Controls.Add(this.cboModell);
			this.Controls.Add(this.ctrlTimeAccountForwads1);
			this.Controls.Add(this.lblSalary);
			this.Controls.Add(this.ensembleContractControl1);
			this.Controls.Add(this.contractBasicsControl1);
			this.Controls.Add(this.salaryControl);
			this.Controls.Add(this.gWorkinTime);
			this.Controls.Add(this.lblWorkingTime);
			this.Controls.Add(this.lblTimeAccountUsage);
			this.Controls.Add(this.gTimeAccountUsage);
			this.Controls.Add(this.lblMaxStunden);
			this.Controls.Add(this.lbSonstiges);
			this.Controls.Add(this.lblCopyShiftFrom);
			this.Controls.Add(this.txtMaxStunden);
			this.Controls.Add(this.numTagImModell);
			this.Controls.Add(this.lblModell);
			this.Controls.Add(this.lblTagImModell);
			this.Controls.Add(this.lblArbeitsbereichsgruppe);
			this.Controls.Add(this.lblPlanning);
			this.MinimumSize = new System.Drawing.Size(0, 464);
			this.Name = "PersoInfoPage";
			 ((System.ComponentModel.ISupportInitialize)(this.numTagImModell)).EndInit();
			 ((System.ComponentModel.ISupportInitialize)(this.bsVertragPerso)).EndInit();
			 ((System.ComponentModel.ISupportInitialize)(this.gTimeAccountUsage)).EndInit();
			this.gTimeAccountUsage.ResumeLayout(false);
			this.gTimeAccountUsage.PerformLayout();
			 ((System.ComponentModel.ISupportInitialize)(this.fgData)).EndInit();
			 ((System.ComponentModel.ISupportInitialize)(this.gWorkinTime)).EndInit();
			this.gWorkinTime.ResumeLayout(false);
			this.gWorkinTime.PerformLayout();
			 ((System.ComponentModel.ISupportInitialize)(this.fgWorkingTime)).EndInit();
			 ((System.ComponentModel.ISupportInitialize)(this.cboModell.Properties)).EndInit();
			 ((System.ComponentModel.ISupportInitialize)(this.cboArbeitsbereichsgruppe.Properties)).EndInit();
			 ((System.ComponentModel.ISupportInitialize)(this.cboCopyShiftFromContract.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox txtMaxStunden;

		private System.Windows.Forms.Label lblMaxStunden;

		private System.Windows.Forms.Label lblArbeitsbereichsgruppe;

		private System.Windows.Forms.NumericUpDown numTagImModell;

		private System.Windows.Forms.Label lblTagImModell;

		private System.Windows.Forms.Label lblModell;

		private System.Windows.Forms.LabelWithDivider lbSonstiges;

		/// <summary>
		/// This holds at most one item, the current ContractPerso, which is added in SetData and
		/// removed in ResetData.
		/// </summary>
		private System.Windows.Forms.BindingSource bsVertragPerso;

		private System.Windows.Forms.Label lblCopyShiftFrom;

		private System.Windows.Forms.LabelWithDivider lblPlanning;

		private System.Windows.Forms.Label lblTimeAccountUsage;

		/// <summary>
		/// This grid is bound to ContractPerso.TimeAccountUsage. Its add, delete and smart-save
		/// settings are copied from AllowEditing in SetData.
		/// </summary>
		private Jalbeno.Core.Forms.ctrlDataClassGrid gTimeAccountUsage;

		private Jalbeno.Framework.Forms.FlexGridEx fgData;

		/// <summary>
		/// This grid is bound to ContractPerso.ContractPartTimePeriods and is enabled only while
		/// UseWorkTimeModelDebit is false.
		/// </summary>
		private Jalbeno.Core.Forms.ctrlDataClassGrid gWorkinTime;

		private Jalbeno.Framework.Forms.FlexGridEx fgWorkingTime;

		private System.Windows.Forms.Label lblWorkingTime;

		private Jalbeno.Kontakt.Contracts.SalaryControl salaryControl;

		private Jalbeno.Kontakt.Contracts.Pages.ContractBasicsControl contractBasicsControl1;

		private Jalbeno.Kontakt.Contracts.Pages.EnsembleContractControl ensembleContractControl1;

		private Jalbeno.Kontakt.Contracts.Pages.ctrlTimeAccountForwads ctrlTimeAccountForwads1;

		private System.Windows.Forms.Label lblSalary;

		private DevExpress.XtraEditors.LookUpEdit cboModell;

		private DevExpress.XtraEditors.LookUpEdit cboArbeitsbereichsgruppe;

		private DevExpress.XtraEditors.LookUpEdit cboCopyShiftFromContract;

		/// <summary>
		/// This checkbox is bound to UseWorkTimeModelDebit. Its Enabled property follows whether a
		/// Zyklus is set.
		/// </summary>
		private System.Windows.Forms.CheckBox chkUseWorkTomeModelDebit;

	}
}
