/*
 * Dialog that gathers the data for one new contract, then creates and saves it on OK. The area
 * lookup cboArea drives the form: each of its five entries wraps a ts_Module with a dictionary of
 * actions keyed by the string constants, and the form runs the selected entry's load, show, hide,
 * check and create actions instead of branching on the module. Lookup change handlers copy each
 * selection into an m_ field and cascade reloads downward: owner to departments and cost centers,
 * department to work areas, dates and contract type to productions and then roles. A parent
 * therefore has to be set before its child. The Pre* properties are read only while the Load
 * handler applies them in a fixed order, and OK validates, warns about matching existing
 * contracts, builds the contract through the area's create action and exposes it as Vertrag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using Jalbeno.Contract;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Forms;
using Jalbeno.Kontakt.Properties;

// ReSharper disable LocalizableElement

namespace Jalbeno.Kontakt.Contracts
{
	public partial class frmAddContract : Form
	{
		#region Private Fields

		/// <summary>
		/// These strings serve only as keys into each area entry's Actions dictionary; their text
		/// matters only in that the five keys must differ.
		/// </summary>
		private const string LoadDataAction = "LoadMonthViewYear";
		private const string NewContractAction = "NewContract";
		private const string ShowControlsAction = "ShowControls";
		private const string HideControlsAction = "HideControls";
		private const string CheckConditionsAction = "CheckConditions";

		/// <summary>
		/// The selected area entry, or null before the first area is chosen; every RunAction call
		/// goes through it.
		/// </summary>
		private ExtendedObject<ts_Module> m_bereich;
		private ts_DataPersonal m_person;
		private ts_DataPersContractStatus m_vertragsStatus;
		/// <summary>
		/// Start and end of the period mirror dtpVon and dtpBis; either may be null, and the
		/// value-changed handlers keep them in step.
		/// </summary>
		private DateTime? m_von;
		private DateTime? m_bis;
		private ts_DataDienstplanArten m_abteilung;
		private ts_DataArbeitsbereich m_arbeitsbereich;
		private ts_DataDienstplanArten m_chor;
		private ts_DataDienstplanArten m_orchestra;
		private ts_DataDienstplanArten m_ballet;
		private ts_DataArbeitsbereich m_stimmgruppe;
		private ts_DataArbeitsbereich m_workarea;
		private ts_DataArbeitsbereich m_balletWorkarea;
		private ts_DataPersContractType m_vertragsArt;
		/// <summary>
		/// The production selected in cboProduction, kept separately so
		/// cboProduction_EditValueChanged can tell a real change from a repeated value and reload
		/// roles only then.
		/// </summary>
		private ts_DataStueck m_werk;
		private ts_DataBesetzungStd m_rolle;
		private ts_DataGroup m_besitzer;
		private ts_DataPersContract m_contract;

		/// <summary>
		/// True when the selected contract type's VArt is anything but F; together with the two
		/// check boxes it decides which production and role controls are enabled and which checks
		/// apply.
		/// </summary>
		private bool m_istGastVertrag;
		private ts_DataPersonal m_preselectedPerson;
		private ts_DataArbeitsbereich m_preselectedWorkArea;
		private ts_DataBesetzungStd m_preselectedRolle;
		/// <summary>
		/// Starts true so that the first focus on cboProduction loads its list; each date change
		/// sets it again.
		/// </summary>
		private bool m_reloadProductions = true;

		/// <summary>
		/// The services are resolved from the dependency container on first use, not when the form
		/// is built.
		/// </summary>
		private readonly Lazy<IMessageService> m_messageService;
		private readonly Lazy<IContractService> m_contractService;
		private readonly Lazy<IUserService> m_userService;

		#endregion Private Fields

		#region Public Constructors

		public frmAddContract()
		{
			// InitializeComponent must run first because the Load handler and everything after it
			// work on the controls it creates.
			InitializeComponent();

			m_messageService = new Lazy<IMessageService>(() => Core.InversionOfControl.Dependency.Resolve<IMessageService>());
			m_contractService = new Lazy<IContractService>(() => Core.InversionOfControl.Dependency.Resolve<IContractService>());
			m_userService = new Lazy<IUserService>(() => Core.InversionOfControl.Dependency.Resolve<IUserService>());
		}

		#endregion Public Constructors

		#region Private Methods

		/// <summary>
		/// The order is required: the selectors get their columns first, PreselectModule sets
		/// cboArea, whose handler fills persons, contract types, owners and area data, and only
		/// then can the remaining preselections find their values in those lists.
		/// </summary>
		private void frmAddContract_Load(object sender, EventArgs e)
		{
			InitializePosEdit(nudChoirPos);
			InitializePosEdit(nudOrchestraPos);

			// The template may stay empty; its prompt later shows the first template of the
			// contract type.
			cboTemplate.MakeNullableEditor();
			cboTemplate.Properties.NullText = string.Empty;

			InitializeContractStatusSelector();
			InitializeContractTypeSelector();
			InitializeDepartmentSelector(cboDepartment);
			InitializeDepartmentSelector(cboChoir);
			InitializeDepartmentSelector(cboOrchestra);
			InitializeDepartmentSelector(cboBallett);
			InitializeWorkCellSelector(cboWorkarea);
			InitializeWorkCellSelector(cboWorkCell);
			InitializeWorkCellSelector(cboVoicePitch);
			InitializeWorkCellSelector(cboBalletWorkArea);
			InitializeWorkCellSelector(cboDispoWorkArea);
			// Only the selectors get their columns and prompts here; their data sources are filled
			// later by the Load* methods once an area and owner exist.
			InitializeCostCenterSelector();
			InitializeOwnerSelector();
			InitializePayUnitSelector();

			InitializePersonSelector();
			InitializeProductionSelector(cboProduction);
			InitializeProductionSelector(cboBudgetProduction);
			cboBudgetProduction.MakeNullableEditor();
			InitializeRoleSelector();
			InitializeDatePicker();
			InitializeAreaSelector();
			// Setting cboArea here raises cboArea_EditValueChanged, which loads the contract types
			// that PreselectPeriodProductionAndRole reads from cboContractType's data source.
			PreselectModule();
			// This overrides the owner chosen by LoadBesitzer; the owner handler reloads
			// departments, which PreselectDepartmentAndWorkCell needs.
			PreselectOwnerGroup();
			PreselectPerson();
			PreselectPeriodProductionAndRole();
			PreselectDepartmentAndWorkCell();
			InitializeSpielzeitMenu();

			// SetBudgetRelevant puts the enable states in line with the contract type, and
			// LoadProductions then fills productions and roles for the state that results.
			SetBudgetRelevant();

			LoadProductions();
		}

		/// <summary>
		/// Initializes the pos edit.
		/// </summary>
		/// <param name="spinEdit">The spin edit.</param>
		[LocalizationRequired(false)]
		private void InitializePosEdit(SpinEdit spinEdit)
		{
			// The "D" format restricts the editor to whole numbers; MaxValue caps it at 9999.
			spinEdit.Properties.DisplayFormat.FormatString = "D";
			spinEdit.Properties.EditFormat.FormatString = "D";
			spinEdit.Properties.Mask.EditMask = "D";
			spinEdit.Properties.MaxValue = 9999;
			// The null text and prompt show the default position while the editor is empty;
			// GetPositionValue and nudPos_Spin parse that prompt, so it must stay an integer
			// string.
			spinEdit.Properties.NullText = "0";
			spinEdit.Properties.NullValuePrompt = "0";
			spinEdit.Spin += nudPos_Spin;
			// Starting empty lets the prompt act as the default until the user types or spins.
			spinEdit.EditValue = null;
		}

		private void PreselectDepartmentAndWorkCell()
		{
			// The data-source check skips the preselection when no owner was found and
			// LoadBesitzer left the department list empty.
			if (m_preselectedWorkArea != null
				&& cboDepartment.Properties.DataSource != null)
			{
				// The department is set before the work cell because the department handler
				// reloads the work cells and resets their value; in the other order the work cell
				// would be cleared again.
				cboDepartment.EditValue = m_preselectedWorkArea.DienstplanArten;
				cboWorkCell.EditValue = m_preselectedWorkArea;
				int? preSelectedOrderNumber = PreSelectedOrderNumber;
				// A given order number replaces the position defaults;
				// cboContractType_EditValueChanged sets its own 0 or 1000 defaults only while
				// PreSelectedOrderNumber is null.
				if (preSelectedOrderNumber != null)
				{
					var orderNumberText = PreSelectedOrderNumber.Value.ToString(CultureInfo.InvariantCulture);
					nudChoirPos.Properties.NullText = orderNumberText;
					nudChoirPos.Properties.NullValuePrompt = orderNumberText;
					nudOrchestraPos.Properties.NullText = orderNumberText;
					nudOrchestraPos.Properties.NullValuePrompt = orderNumberText;
				}

				// All three department and work area pairs are filled from the same work area;
				// only the group shown for the current area is used when the contract is created.
				cboOrchestra.EditValue = m_preselectedWorkArea.DienstplanArten;
				cboWorkarea.EditValue = m_preselectedWorkArea;

				cboChoir.EditValue = m_preselectedWorkArea.DienstplanArten;
				cboVoicePitch.EditValue = m_preselectedWorkArea;
			}
		}

		private void PreselectOwnerGroup()
		{
			if (m_preselectedWorkArea == null)
			{
				return;
			}
			// The owner group is taken from the work area's department, so it must be one of the
			// groups LoadBesitzer put into cboOwner.
			cboOwner.EditValue = m_preselectedWorkArea.DienstplanArten.Gruppe;
		}

		private void PreselectModule()
		{
			if (PreSelectedBereich == null)
				return;
			// The lookup holds wrappers, so the matching entry is found by comparing each wrapped
			// module with the preselected one.
			var module = PreSelectedBereich.Value;
			var modules = (ExtendedObject<ts_Module>[])cboArea.Properties.DataSource;
			var selectedModule = modules.FirstOrDefault(a => a.WrappedObject.Equals(module));
			cboArea.EditValue = selectedModule;
		}

		private void InitializeDatePicker()
		{
			dtpVon.Value = null;
			dtpBis.Value = null;
		}

		/// <summary>
		/// With only a period given, any contract type, production and role are cleared; with a
		/// production, a contract type is matched to the production and role before both are set.
		/// </summary>
		private void PreselectPeriodProductionAndRole()
		{
			if (PreSelectedPeriod == null) return;

			dtpVon.Value = PreSelectedPeriod.Value.Start;
			dtpBis.Value = PreSelectedPeriod.Value.End;

			if (PreSelectedStueck == null)
			{
				cboContractType.EditValue = null;
				cboProduction.EditValue = null;
				cboRole.EditValue = null;
				return;
			}

			var contractTypes = (IList<ts_DataPersContractType>)cboContractType.Properties.DataSource;
			var bestMatchingContractType = GetBestMatchingContractType(contractTypes, PreSelectedStueck, PreSelectedRolle);
			// Setting the contract type first raises its handler, which updates enable states
			// before the production and role are assigned.
			cboContractType.EditValue = bestMatchingContractType;
			cboProduction.EditValue = PreSelectedStueck;
			if (m_preselectedRolle != null)
				cboRole.EditValue = m_preselectedRolle;
		}

		/// <summary>
		/// Picks a type from the first entry that fits. Example: no production gives the first
		/// type; a production without a role gives the first whose VArt is not F; a role with cast
		/// type Chorus gives the first whose VArt is not NV; any other role gives the first GA.
		/// FirstOrDefault yields null when nothing fits.
		/// </summary>
		private ts_DataPersContractType GetBestMatchingContractType(IEnumerable<ts_DataPersContractType> contractTypes, ts_DataStueck production, ts_DataBesetzungStd role)
		{
			if (production == null)
				return contractTypes.FirstOrDefault();
			if (role == null)
				return contractTypes.FirstOrDefault(c => c.VArt != ts_DataPersContractType.ts_VArt.F);

			if (role.RolleLtgD.CastType == eInVst.Chorus)
				return contractTypes.FirstOrDefault(c => c.VArt != ts_DataPersContractType.ts_VArt.NV);

			return contractTypes.FirstOrDefault(c => c.VArt == ts_DataPersContractType.ts_VArt.GA); // Return Guest
		}

		private void PreselectPerson()
		{
			if (m_preselectedPerson == null)
				return;
			cboPerson.EditValue = m_preselectedPerson;
		}

		private void InitializePayUnitSelector()
		{
			// Fills all payment units; SetDefaultFeePerUnit narrows or refills the list when a
			// contract type is chosen.
			cboFeePerUnit.SetEnum<ts_DataPersContractRolle.eVAbrechnung>();
		}

		private void InitializeAreaSelector()
		{
			cboArea.Properties.DisplayMember = "DisplayValue";
			cboArea.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cboArea.Properties.NullValuePromptShowForEmptyValue = true;
			cboArea.Properties.NullText = string.Empty;
			cboArea.Properties.ShowHeader = false;
			cboArea.Properties.Columns.Add(new LookUpColumnInfo("DisplayValue"));

			// Each entry binds one module to its actions. Personal registers no LoadDataAction,
			// and Dispo hides cboBudgetProduction because its budget production is taken from
			// cboProduction.
			cboArea.Properties.DataSource =
				new[]
				{
					new ExtendedObject<ts_Module>(ts_Module.Dispo)
					{
						Actions = new Dictionary<string, Action>
						{
							{ LoadDataAction, LoadDispoWorkareas },
							{ NewContractAction, CreateDispoContract },
							{ ShowControlsAction, () => { grpDispo.Visible = true; BudgetProductionVisible(false); } },
							{ HideControlsAction, () => grpDispo.Visible = false },
							{ CheckConditionsAction, CheckDispoConditions }
						},
						ToStringDelegate = m => m.ConvertToString()
					},
					new ExtendedObject<ts_Module>(ts_Module.Personal)
					{
						Actions = new Dictionary<string, Action>
						{
							{ NewContractAction, CreatePersoContract },
							{ ShowControlsAction, () => { grpPerso.Visible = true; BudgetProductionVisible(true); } },
							{ HideControlsAction, () => grpPerso.Visible = false },
							{ CheckConditionsAction, CheckPersoConditions }
						},
						ToStringDelegate = m => m.ConvertToString()
					},
					new ExtendedObject<ts_Module>(ts_Module.Choir)
					{
						Actions = new Dictionary<string, Action>
						{
							{ LoadDataAction, LoadChoirs },
							{ ShowControlsAction, () => { grpChor.Visible = true; BudgetProductionVisible(true); } },
							{ HideControlsAction, () => grpChor.Visible = false },
							{ NewContractAction, CreateChorContract },
							{ CheckConditionsAction, CheckChorConditions }
						},
						ToStringDelegate = m => m.ConvertToString()
					},
					new ExtendedObject<ts_Module>(ts_Module.Orchestra)
					{
						Actions = new Dictionary<string, Action>
						{
							{ LoadDataAction, LoadOrchestra },
							{ ShowControlsAction, () => { grpOrchestra.Visible = true; BudgetProductionVisible(true); } },
							{ HideControlsAction, () => grpOrchestra.Visible = false },
							{ NewContractAction, CreateOrchestraContract },
							{ CheckConditionsAction, CheckOrchesterConditions }
						},
						ToStringDelegate = m => m.ConvertToString()
					},
					new ExtendedObject<ts_Module>(ts_Module.Ballet)
					{
						Actions = new Dictionary<string, Action>
						{
							{ LoadDataAction, LoadBallet },
							{ ShowControlsAction, () => { grpBallet.Visible = true; BudgetProductionVisible(true); } },
							{ HideControlsAction, () => grpBallet.Visible = false },
							{ NewContractAction, CreateBalletContract },
							{ CheckConditionsAction, CheckBallettConditions }
						},
						ToStringDelegate = m => m.ConvertToString()
					}
				};
		}

		/// <summary>
		/// Budget production visibility feeds CheckCommonConditions, which requires
		/// cboBudgetProduction only when it is visible and otherwise checks cboProduction.
		/// </summary>
		private void BudgetProductionVisible(bool visible)
		{
			cboBudgetProduction.Visible = visible;
			lblBudgetProduction.Visible = visible;
		}

		/// <summary>
		/// The Initialize*Selector methods set only display member, empty-value prompt and columns;
		/// each list shows no header, and its data source is filled later.
		/// </summary>
		private void InitializePersonSelector()
		{
			cboPerson.Properties.DisplayMember = "Suchname";
			cboPerson.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cboPerson.Properties.NullValuePromptShowForEmptyValue = true;
			cboPerson.Properties.NullText = string.Empty;
			cboPerson.Properties.ShowHeader = false;
			cboPerson.Properties.Columns.Add(new LookUpColumnInfo("Suchname"));
			cboPerson.Properties.Columns.Add(new LookUpColumnInfo("Vorname"));
		}

		private void InitializeContractTypeSelector()
		{
			cboContractType.Properties.DisplayMember = "Name";
			cboContractType.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cboContractType.Properties.NullValuePromptShowForEmptyValue = true;
			cboContractType.Properties.NullText = string.Empty;
			cboContractType.Properties.ShowHeader = false;
			cboContractType.Properties.Columns.Add(new LookUpColumnInfo("Name"));
		}

		private void InitializeContractStatusSelector()
		{
			cboContractStatus.Properties.DisplayMember = "Name";
			cboContractStatus.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cboContractStatus.Properties.NullValuePromptShowForEmptyValue = true;
			cboContractStatus.Properties.NullText = string.Empty;
			cboContractStatus.Properties.ShowHeader = false;
			cboContractStatus.Properties.Columns.Add(new LookUpColumnInfo("Name"));
		}

		private void InitializeCostCenterSelector()
		{
			cboCostCenter.Properties.DisplayMember = "Description";
			cboCostCenter.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cboCostCenter.Properties.NullValuePromptShowForEmptyValue = true;
			cboCostCenter.Properties.NullText = string.Empty;
			cboCostCenter.Properties.ShowHeader= false;
			cboCostCenter.Properties.Columns.Add(new LookUpColumnInfo("Description"));
			cboCostCenter.Properties.Columns.Add(new LookUpColumnInfo("Number"));
			// The cost center may be cleared again; it is required only for budget-relevant
			// contracts.
			cboCostCenter.MakeNullableEditor();
		}

		private void InitializeOwnerSelector()
		{
			cboOwner.Properties.DisplayMember = "GruppeBez";
			cboOwner.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cboOwner.Properties.NullValuePromptShowForEmptyValue = true;
			cboOwner.Properties.NullText = string.Empty;
			cboOwner.Properties.ShowHeader = false;
			cboOwner.Properties.Columns.Add(new LookUpColumnInfo("GruppeBez"));
		}

		/// <summary>
		/// Shared by cboProduction and cboBudgetProduction, which both list productions by title
		/// and staging.
		/// </summary>
		private void InitializeProductionSelector(LookUpEdit cbo)
		{
			cbo.Properties.DisplayMember = "Titel";
			cbo.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cbo.Properties.NullValuePromptShowForEmptyValue = true;
			cbo.Properties.NullText = string.Empty;
			cbo.Properties.ShowHeader = false;
			cbo.Properties.Columns.Add(new LookUpColumnInfo("Titel"));
			cbo.Properties.Columns.Add(new LookUpColumnInfo("Inszenierung"));
		}

		private void InitializeRoleSelector()
		{
			cboRole.Properties.DisplayMember = "Rolle";
			cboRole.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cboRole.Properties.NullValuePromptShowForEmptyValue = true;
			cboRole.Properties.NullText = string.Empty;
			cboRole.Properties.ShowHeader = false;
			cboRole.Properties.Columns.Add(new LookUpColumnInfo("RolleKurz"));
			cboRole.Properties.Columns.Add(new LookUpColumnInfo("Rolle"));
		}

		/// <summary>
		/// Used for the department, choir, orchestra and ballet lookups, which all list the same
		/// record type.
		/// </summary>
		private void InitializeDepartmentSelector(LookUpEdit cbo)
		{
			cbo.Properties.DisplayMember = "DienstplanBez";
			cbo.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cbo.Properties.NullValuePromptShowForEmptyValue = true;
			cbo.Properties.NullText = string.Empty;
			cbo.Properties.ShowHeader = false;
			cbo.Properties.Columns.Add(new LookUpColumnInfo("DienstplanBez"));
			cbo.Properties.Columns.Add(new LookUpColumnInfo("DienstplanBezLang"));
		}

		/// <summary>
		/// Used for all five work area lookups; their lists come from the department chosen above
		/// them or from GetWorkAreasByModule.
		/// </summary>
		private void InitializeWorkCellSelector(LookUpEdit cbo)
		{
			cbo.Properties.DisplayMember = "Bezeichnung";
			cbo.Properties.NullValuePrompt = Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage;
			cbo.Properties.NullValuePromptShowForEmptyValue = true;
			cbo.Properties.NullText = string.Empty;
			cbo.Properties.ShowHeader = false;
			cbo.Properties.Columns.Add(new LookUpColumnInfo("Bezeichnung"));
		}

		private void InitializeSpielzeitMenu()
		{
			// Only seasons whose end is today or later are offered; the list is rebuilt on each
			// call.
			var spielzeiten = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.tblDiSpielzeit);
			mnuInsertSpielzeit.DropDownItems.Clear();
			foreach (var sz in spielzeiten.Where(sz => sz.Ende >= DateTime.Today))
			{
				// The season object rides in Tag so the shared click handler can read it back.
				var item = new ToolStripMenuItem(sz.Name) { Tag = sz };
				item.Click += (sender, args) =>
				{
					var insertItem = (ToolStripMenuItem)sender;
					var selectedSpielzeit = (ts_DataSpielzeit)insertItem.Tag;
					// mnuSpielzeiten_Opening stores the picker the menu was opened over. Picked
					// over the start picker, the season fills both start and end; over the end
					// picker, only the end.
					if (mnuSpielzeiten.Tag == dtpVon)
					{
						dtpVon.Value = selectedSpielzeit.Start;
						dtpBis.Value = selectedSpielzeit.Ende;
					}
					else if (mnuSpielzeiten.Tag == dtpBis)
					{
						dtpBis.Value = selectedSpielzeit.Ende;
					}
				};
				mnuInsertSpielzeit.DropDownItems.Add(item);
			}
		}

		/// <summary>
		/// Production is required only while its selector is enabled; role is required only when a
		/// production exists and the role selector is enabled.
		/// </summary>
		private void CheckDispoConditions()
		{
			dxErrorProvider.SetError(cboRole, string.Empty);
			dxErrorProvider.SetError(cboProduction, string.Empty);
			CheckCommonConditions();
			if (!cboProduction.Enabled)
				return;

			if (m_werk == null)
			{
				dxErrorProvider.SetError(cboProduction, frmAddContract_SR.ProductionMissing_Message);
				return;
			}
			if (!cboRole.Enabled)
				return;

			dxErrorProvider.SetError(cboProduction, string.Empty);
			dxErrorProvider.SetError(cboRole, m_rolle == null ? frmAddContract_SR.RoleMissing_Message : string.Empty);
		}

		/// <summary>
		/// Beyond the common checks, a personnel contract needs a work cell.
		/// </summary>
		private void CheckPersoConditions()
		{
			CheckCommonConditions();

			dxErrorProvider.SetError(cboWorkCell, m_arbeitsbereich == null ? frmAddContract_SR.WorkCelllMissing_Message : string.Empty);
		}

		private void CheckChorConditions()
		{
			CheckCommonConditions();

			dxErrorProvider.SetError(cboVoicePitch, m_stimmgruppe == null ? frmAddContract_SR.VoicePitchMissing_Message : string.Empty);
		}

		private void CheckOrchesterConditions()
		{
			CheckCommonConditions();
			dxErrorProvider.SetError(cboWorkarea, m_workarea == null ? Jalbeno.Kontakt.Properties.Resources.frmAddContract_NoOrchestraWorkAreaSelectedMessage : string.Empty);
		}

		private void CheckBallettConditions()
		{
			CheckCommonConditions();

			dxErrorProvider.SetError(cboBalletWorkArea, m_balletWorkarea == null ? Jalbeno.Kontakt.Properties.Resources.frmAddContract_NoBalletWorkAreaSelectedMessage : string.Empty);
		}

		/// <summary>
		/// Every check first sets or clears its own error, so errors from an earlier OK never stay
		/// behind. Example: a budget-relevant contract without end date gets one line for dtpBis; a
		/// start after the end adds the end-before-start line.
		/// </summary>
		private void CheckCommonConditions()
		{
			dxErrorProvider.SetError(cboPerson, m_person == null ? frmAddContract_SR.PersonMissing_Message : string.Empty);
			dxErrorProvider.SetError(cboContractType, m_vertragsArt == null ? frmAddContract_SR.ContractTypeMissing_Message : string.Empty);
			dxErrorProvider.SetError(cboOwner, m_besitzer == null ? frmAddContract_SR.OwnerMissing_Message : string.Empty);
			dxErrorProvider.SetError(cboContractStatus, m_vertragsStatus == null ? frmAddContract_SR.ContraactStateMissing_Message : string.Empty);
			dxErrorProvider.SetError(cboBudgetProduction, string.Empty);
			dxErrorProvider.SetError(cboCostCenter, string.Empty);
			errorProvider.SetError(dtpBis, string.Empty);
			errorProvider.SetError(dtpVon, string.Empty);
			// Messages for dtpBis are collected here and set once at the end, because two
			// different checks can each add a line.
			var formatedMessageWithinBrackets = string.Empty;
			// Budget-relevant contracts need a production, cost center and start date; otherwise
			// only a contract with m_istGastVertrag true needs a start date.
			if (m_vertragsArt != null && chkIsBudegtRelevant.Checked)
			{
				// The budget production is checked when that selector is usable; for Dispo it is
				// hidden, and cboProduction is checked instead.
				if (cboBudgetProduction.Visible && cboBudgetProduction.Enabled)
				{
					if (cboBudgetProduction.EditValue == null)
						dxErrorProvider.SetError(cboBudgetProduction, Core.Forms.Properties.Resources.frmAddContract_CheckCommonConditionsBudgetProductionMissing_Message);
				}
				else
				{
					if (cboProduction.Visible && cboProduction.Enabled && cboProduction.EditValue == null)
						dxErrorProvider.SetError(cboProduction, Core.Forms.Properties.Resources.frmAddContract_CheckCommonConditionsBudgetProductionMissing_Message);
				}
				if (cboCostCenter.EditValue == null)
					dxErrorProvider.SetError(cboCostCenter, Core.Forms.Properties.Resources.frmAddContract_CheckCommonConditionsCostCenterMissing_Message);

				if (m_von == null)
					errorProvider.SetError(dtpVon, Jalbeno.Kontakt.Properties.Resources.frmAddContract_CheckCommonConditions_BudgetContract_NoStartDate);

				// A missing end date is reported on dtpBis through the collected text, while a
				// missing start date gets its own error on dtpVon.
				if (m_bis == null)
					formatedMessageWithinBrackets = formatedMessageWithinBrackets.AddLine(Jalbeno.Kontakt.Properties.Resources.frmAddContract_CheckCommonConditions_BudgetContract_EndDate);
			}
			else if (m_istGastVertrag && m_von == null)
			{
				errorProvider.SetError(dtpVon, frmAddContract_SR.StartDayMissing_Message);
			}
			if (m_bis != null
				&& m_von != null
				&& m_bis < m_von)
			{
				formatedMessageWithinBrackets = formatedMessageWithinBrackets.AddLine(Jalbeno.Kontakt.Properties.Resources.frmAddContract_CheckCommonConditions_EndDateBeforeStartDate);
			}
			errorProvider.SetError(dtpBis, formatedMessageWithinBrackets);
		}

		/// <summary>
		/// Offers only groups the current user may write to at table level for the area's module,
		/// sorted by name. Exactly one group is chosen; otherwise the user's primary group is
		/// chosen if listed.
		/// </summary>
		private void LoadBesitzer()
		{
			ts_Module modul = m_bereich.WrappedObject;
			// Cleared first because a group is chosen only in some cases; the owner handler sets
			// it again when cboOwner changes.
			m_besitzer = null;
			var owner =
				(from g in ts_evt.Security.User.UserGroups
				 where g.GruppeID > 0
					&& g.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Tabelle
					&& g.Gruppe.Modul == modul
					&& g.Schreiben == GroupRight.Allowed
				 select g.Gruppe).OrderBy(g => g.Name).ToList();
			cboOwner.Properties.DataSource = owner;
			if (owner.Count == 1)
			{
				// Setting the owner raises cboOwner_EditValueChanged, which loads departments and
				// cost centers for that group.
				cboOwner.EditValue = owner[0];
			}
			else
			{
				var primaryGroup = ts_evt.Security.User.PrimaerGruppe;
				if (primaryGroup != null && owner.Contains(primaryGroup))
					cboOwner.EditValue = primaryGroup;
				else
				{
					// With no owner chosen, the lists that depend on the owner are emptied so no
					// values from an earlier area stay selectable.
					cboDepartment.Properties.DataSource = null;
					cboWorkarea.Properties.DataSource = null;
					cboWorkCell.Properties.DataSource = null;
					cboCostCenter.Properties.DataSource = null;
				}
			}
		}

		private void dtpVon_ValueChanged(object sender, EventArgs e)
		{
			// The guard skips repeated notifications for the same value, so the production is not
			// cleared needlessly.
			if (m_von == dtpVon.Value)
				return;
			m_von = dtpVon.Value;

			errorProvider.SetError(dtpVon, string.Empty);
			// Productions depend on the period, so the list and selection are dropped and reloaded
			// on the next focus of cboProduction; clearing the value also clears roles through the
			// production handler.
			m_reloadProductions = true;
			cboProduction.EditValue = null;
			cboProduction.Properties.DataSource = null;
		}

		private void dtpBis_ValueChanged(object sender, EventArgs e)
		{
			// Same handling as the start date: a new end date drops the production list until it
			// is reloaded.
			if (m_bis == dtpBis.Value)
				return;
			m_bis = dtpBis.Value;

			errorProvider.SetError(dtpBis, string.Empty);
			m_reloadProductions = true;
			cboProduction.EditValue = null;
			cboProduction.Properties.DataSource = null;
		}

		private void btnAbbrechen_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Invalid input leaves the dialog open with its error icons showing.
			if (!CheckConditions())
				return;
			try
			{
				// Looks for existing contracts of the same module, person, contract type and
				// period; if any exist, the user must confirm before a further one is created.
				var dataList = Vertraege.SearchContractsBL.GetContracts(m_bereich.WrappedObject, m_person, m_vertragsArt, null, m_von, m_bis, null, null, false);
				if (dataList.Count > 0)
				{
					var message = frmAddContract_SR.ContractsAlreadyExists_Message;
					if (MessageServiceResult.Yes != m_messageService.Value.AskYesNoWarning(message))
						return;
				}

				// The area's create action sets m_contract; the save below stores whatever
				// contract it built.
				m_bereich.RunAction(NewContractAction);

				// save VERTRÄGE
				if (!Core.InversionOfControl.Dependency.Resolve<IContractViewService>().SaveContract(m_contract))
					return;
			}
			catch (Exception ex)
			{
				// Any failure while searching, creating or saving shows the details and keeps the
				// dialog open, so the input is not lost.
				m_messageService.Value.ShowErrorWithDetails(frmAddContract_SR.UnknownErrorOnSaveContract_Message, ex);
				return;
			}

			// DialogResult OK is set only after a successful save, so callers read Vertrag only in
			// that case.
			DialogResult = DialogResult.OK;
			Close();
		}

		private bool CheckConditions()
		{
			// The area's check action sets or clears the errors on both providers; the contract is
			// valid only when neither provider holds an error afterwards.
			m_bereich.RunAction(CheckConditionsAction);
			return !errorProvider.HasErrors && !dxErrorProvider.HasErrors;
		}

		/// <summary>
		/// The budget production is passed only while its selector is enabled and the area is
		/// Personal; the position is always 0 here.
		/// </summary>
		private void CreatePersoContract()
		{
			m_contract = m_contractService.Value.GetNewPersoContract(m_besitzer, m_person, m_vertragsArt, m_vertragsStatus,
				m_von, m_bis, m_arbeitsbereich, 0, (ts_DataCostCenter)cboCostCenter.EditValue,
				cboBudgetProduction.Enabled && m_bereich.WrappedObject == ts_Module.Personal
					? (ts_DataStueck)cboBudgetProduction.EditValue
					: null, chkIsBudegtRelevant.Checked, (ts_DataPersContractRolle.eVAbrechnung)cboFeePerUnit.EditValue, cboTemplate.EditValue as ts_DataTemplate);
		}

		private void CreateDispoContract()
		{
			// A Dispo contract without a role falls back to the role with primary key 0. The work
			// is saved only while its selector is enabled (and so required).
			m_contract = m_contractService.Value.CreateDispoContract(m_besitzer, m_person, m_vertragsArt,
				m_vertragsStatus, m_von, m_bis, m_rolle ?? ts_evt.DataCache.GetDataByPK<ts_DataBesetzungStd_C, ts_DataBesetzungStd>(0),
				(ts_DataCostCenter)cboCostCenter.EditValue, (ts_DataArbeitsbereich)cboDispoWorkArea.EditValue, 0,
				cboProduction.Enabled ? m_werk : null, chkIsBudegtRelevant.Checked, (ts_DataPersContractRolle.eVAbrechnung)cboFeePerUnit.EditValue, cboTemplate.EditValue as ts_DataTemplate);
		}

		/// <summary>
		/// Like CreatePersoContract, but with the voice group as work area and the position from
		/// nudChoirPos, which may come from the prompt default.
		/// </summary>
		private void CreateChorContract()
		{
			m_contract = m_contractService.Value.GetNewPersoContract(m_besitzer, m_person, m_vertragsArt, m_vertragsStatus,
				m_von, m_bis, m_stimmgruppe, GetPositionValue(nudChoirPos), (ts_DataCostCenter)cboCostCenter.EditValue,
				cboBudgetProduction.Enabled && m_bereich.WrappedObject == ts_Module.Choir
					? (ts_DataStueck)cboBudgetProduction.EditValue
					: null, chkIsBudegtRelevant.Checked, (ts_DataPersContractRolle.eVAbrechnung)cboFeePerUnit.EditValue, cboTemplate.EditValue as ts_DataTemplate);
		}

		/// <summary>
		/// Extracts the position value from the spin edit control with checking against its null value prompt.
		/// </summary>
		/// <param name="spinEdit">The spin edit.</param>
		/// <returns>The value of the spin edit.</returns>
		private int GetPositionValue(SpinEdit spinEdit)
		{
			// A typed or spun value wins; an empty editor falls back to the number in its prompt.
			// Example: empty with prompt "1000" gives 1000, a prompt that does not parse gives 0,
			// a value of 7 gives 7.
			if (spinEdit.EditValue != null)
				return Convert.ToInt32(spinEdit.Value);
			int value;
			return int.TryParse(spinEdit.Properties.NullValuePrompt, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		/// <summary>
		/// The orchestra work area and the position from nudOrchestraPos go into the contract; the
		/// budget production counts only for the Orchestra area.
		/// </summary>
		private void CreateOrchestraContract()
		{
			m_contract = m_contractService.Value.GetNewPersoContract(m_besitzer, m_person, m_vertragsArt, m_vertragsStatus,
				m_von, m_bis, m_workarea, GetPositionValue(nudOrchestraPos), (ts_DataCostCenter)cboCostCenter.EditValue,
				cboBudgetProduction.Enabled && m_bereich.WrappedObject == ts_Module.Orchestra
					? (ts_DataStueck)cboBudgetProduction.EditValue
					: null, chkIsBudegtRelevant.Checked, (ts_DataPersContractRolle.eVAbrechnung)cboFeePerUnit.EditValue, cboTemplate.EditValue as ts_DataTemplate);
		}

		/// <summary>
		/// Ballet contracts get the ballet work area and position 0; the budget production counts
		/// only for the Ballet area.
		/// </summary>
		private void CreateBalletContract()
		{
			m_contract = m_contractService.Value.GetNewPersoContract(m_besitzer, m_person, m_vertragsArt, m_vertragsStatus,
				m_von, m_bis, m_balletWorkarea, 0, (ts_DataCostCenter)cboCostCenter.EditValue,
				cboBudgetProduction.Enabled && m_bereich.WrappedObject == ts_Module.Ballet
					? (ts_DataStueck)cboBudgetProduction.EditValue
					: null, chkIsBudegtRelevant.Checked, (ts_DataPersContractRolle.eVAbrechnung)cboFeePerUnit.EditValue, cboTemplate.EditValue as ts_DataTemplate);
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Gets the Vertrag.
		/// </summary>
		/// <value>The contract.</value>
		public ts_DataPersContract Vertrag => m_contract;

		/// <summary>
		/// Loads the contract types.
		/// </summary>
		private void LoadVertragstypen()
		{
			// Cleared because the list changes with the area; the handler sets it again when a
			// type is selected.
			m_vertragsArt = null;
			var contractTypes = ts_evt.BasicCache.GetData_C<ts_DataPersContractType_C>(ts_BasicData.tblVArt).Where(n => n.Module == m_bereich.WrappedObject);
			// PreGuestContract narrows the types: true keeps every VArt except F, false keeps only
			// F, null keeps all types of the module.
			if (PreGuestContract != null)
			{
				contractTypes = PreGuestContract.Value
					? contractTypes.Where(n => n.VArt != ts_DataPersContractType.ts_VArt.F)
					: contractTypes.Where(n => n.VArt == ts_DataPersContractType.ts_VArt.F);
			}
			var items = contractTypes.ToList();
			cboContractType.Properties.DataSource = items;
			// A single type is selected at once, which runs its handler; with several, the user
			// must choose.
			if (items.Count == 1)
				cboContractType.SelectFirstItem();
			else
				cboContractType.EditValue = null;
		}

		/// <summary>
		/// Loads the departments.
		/// </summary>
		private void LoadDepartments()
		{
			m_abteilung = null;
			if (m_besitzer == null)
				return;
			var allData = ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.tblDiDepartment);
			// Only departments of the owner group are offered; selecting the first runs the
			// department handler, which reloads the work cells.
			var filteredData = allData.Where(n => n.Gruppe == m_besitzer).ToList();
			cboDepartment.Properties.DataSource = filteredData;
			cboDepartment.SelectFirstItem();
		}

		/// <summary>
		/// Loads the choirs.
		/// </summary>
		private void LoadChoirs()
		{
			// Choir, orchestra and ballet lists come from the same collection filtered by the
			// area's module; selecting the first entry loads the matching work areas.
			m_chor = null;
			var c =
				new ts_DataDienstplanArten_C(ts_evt.aktConnection, false, m_bereich.WrappedObject);
			cboChoir.Properties.DataSource = c;
			cboChoir.SelectFirstItem();
		}

		/// <summary>
		/// Loads the productions.
		/// </summary>
		private void LoadProductions()
		{
			// Productions are offered only for a period that can be used: a contract type, a start
			// date, and an end date that is either missing or not before the start. Otherwise the
			// list is null.
			IList<ts_DataStueck> productions = null;
			if (!chkWerkunabhängig.Checked)
			{
				if (m_vertragsArt != null
					&& m_von != null && (m_bis == null || m_von <= m_bis))
				{
					productions = ContractHelper.GetProductionsForLookupFilter(new Zeitraum(m_von, m_bis));
				}
			}

			// The previous production is set again after the list changes, and m_werk is read back
			// from the editor so it holds what the lookup really kept.
			var oldValue = (ts_DataStueck)cboProduction.EditValue;
			cboProduction.Properties.DataSource = productions;
			cboProduction.EditValue = oldValue;
			m_werk = (ts_DataStueck)cboProduction.EditValue;
			// The same formula as in SetBudgetRelevant, because reloading must not leave the
			// selector enabled in a state where it should be off.
			cboProduction.Enabled = m_istGastVertrag && !chkWerkunabhängig.Checked || chkIsBudegtRelevant.Checked;
			LoadRollen();
		}

		/// <summary>
		/// Loads the persons.
		/// </summary>
		private void LoadPersons()
		{
			m_person = null;
			// Only active entries are listed, both companies and persons.
			var filter = new
				Jalbeno.DataClasses.Personal.PersonFilter
			{
				ActiveInactiveFilter = FilterActiveInactivePersons.Active,
				CompanyOrPerson = Jalbeno.DataClasses.Personal.PersonFilter.CompanyPerson.CompanyOrPerson
			};
			IList<ts_DataPersonal> persons = new ts_DataPersonal_C(ts_evt.aktConnection, filter);

			// A preselected person missing from the filtered list is added and the list sorted
			// again by Suchname, so the preselection can still be shown.
			if (m_preselectedPerson != null && persons.All(n => n != m_preselectedPerson))
			{
				persons.Add(m_preselectedPerson);
				persons = persons.OrderBy(n => n.Suchname).ToList();
			}

			cboPerson.Properties.DataSource = persons;
			// The selection is cleared here; callers that want to keep a person set it again
			// afterwards, as cboArea_EditValueChanged and btnCreateNewPerson_Click do.
			cboPerson.EditValue = null;
			cboPerson.Enabled = (persons.Count > 0);
		}

		/// <summary>
		/// Loads the workareas.
		/// </summary>
		private void LoadArbeitsbereiche()
		{
			m_arbeitsbereich = null;

			// Without a department, all work areas of the area's module are offered.
			var orchestra = m_abteilung == null ? GetWorkAreasByModule() : m_abteilung.Arbeitsbereiche;
			cboWorkCell.Properties.DataSource = orchestra;

			// Exactly one work area is selected automatically; with none or several the user must
			// choose, and an empty list disables the selector.
			if (orchestra.Count != 1)
			{
				cboWorkCell.EditValue = null;
			}
			else
			{
				cboWorkCell.SelectFirstItem();
			}

			cboWorkCell.Enabled = (orchestra.Count > 0);
		}

		/// <summary>
		/// Loads the voice pitch workareas.
		/// </summary>
		private void LoadStimmgruppen()
		{
			m_stimmgruppe = null;

			// Same pattern for voice groups, based on the selected choir.
			var list = m_chor == null ? GetWorkAreasByModule() : m_chor.Arbeitsbereiche;
			cboVoicePitch.Properties.DataSource = list;

			if (list.Count != 1)
			{
				cboVoicePitch.EditValue = null;
			}
			else
			{
				cboVoicePitch.SelectFirstItem();
			}

			cboVoicePitch.Enabled = (list.Count > 0);
		}

		/// <summary>
		/// Work areas whose department group belongs to the current area's module (a department without a group belongs to none).
		/// </summary>
		private List<ts_DataArbeitsbereich> GetWorkAreasByModule()
		{
			var allData = ts_evt.BasicCache.GetData_C<ts_DataArbeitsbereich_C>(ts_BasicData.tblDiWorkarea);
			var filteredData = allData.Where(n => n.DienstplanArten.Module == m_bereich.WrappedObject).ToList();
			return filteredData;
		}

		/// <summary>
		/// Loads the orchestra workareas.
		/// </summary>
		private void LoadWorkareas()
		{
			m_workarea = null;
			// Same pattern for orchestra work areas, based on the selected orchestra.
			var orchestra = m_orchestra == null ? GetWorkAreasByModule() : m_orchestra.Arbeitsbereiche;
			cboWorkarea.Properties.DataSource = orchestra;

			if (orchestra.Count != 1)
			{
				cboWorkarea.EditValue = null;
			}
			else
			{
				cboWorkarea.SelectFirstItem();
			}

			cboWorkarea.Enabled = (orchestra.Count > 0);
		}

		/// <summary>
		/// Loads the ballet workareas.
		/// </summary>
		private void LoadBalletWorkareas()
		{
			m_balletWorkarea = null;
			// Same pattern for ballet work areas, based on the selected ballet department.
			var ballet = m_ballet == null ? GetWorkAreasByModule() : m_ballet.Arbeitsbereiche;
			cboBalletWorkArea.Properties.DataSource = ballet;

			if (ballet.Count != 1)
			{
				cboBalletWorkArea.EditValue = null;
			}
			else
			{
				cboBalletWorkArea.SelectFirstItem();
			}

			cboBalletWorkArea.Enabled = (ballet.Count > 0);
		}

		/// <summary>
		/// Dispo lists all work areas of its module with no department step; selecting the first
		/// runs the handler that can fill the cost center.
		/// </summary>
		private void LoadDispoWorkareas()
		{
			cboDispoWorkArea.Properties.DataSource = GetWorkAreasByModule();
			cboDispoWorkArea.SelectFirstItem();
		}

		/// <summary>
		/// Loads the roles.
		/// </summary>
		private void LoadRollen()
		{
			// Roles are loaded for the selected production in the area's module; with no
			// production, or with chkWerkunabhängig checked, the list is empty.
			var production = (ts_DataStueck)cboProduction.EditValue;
			var oldRole = m_rolle;
			m_rolle = null;
			IList<ts_DataBesetzungStd> roles = chkWerkunabhängig.Checked || production == null
				? (IList<ts_DataBesetzungStd>)new List<ts_DataBesetzungStd>(0)
				: new ts_DataBesetzungStd_C(ts_evt.aktConnection, production, m_bereich.WrappedObject, false);
			cboRole.Properties.DataSource = roles;
			// The previous role is set again so a reload keeps it when it is still in the list;
			// m_rolle is then read back from the editor.
			cboRole.EditValue = oldRole;
			m_rolle = (ts_DataBesetzungStd)cboRole.EditValue;
			// The prompt tells an empty list apart from a missing selection.
			cboRole.Properties.NullValuePrompt = roles.Count > 0
				? Jalbeno.Kontakt.Properties.Resources.frmAddContract_Selectors_InvalidValueMessage
				: Jalbeno.Kontakt.Properties.Resources.frmAddContract_NoRolesAvailable;
			cboRole.Enabled = m_istGastVertrag && !chkWerkunabhängig.Checked;
			dxErrorProvider.SetError(cboRole, string.Empty);
		}

		/// <summary>
		/// Loads the orchestra departments.
		/// </summary>
		private void LoadOrchestra()
		{
			m_orchestra = null;
			var c = new ts_DataDienstplanArten_C(ts_evt.aktConnection, false, m_bereich.WrappedObject);
			cboOrchestra.Properties.DataSource = c;
			cboOrchestra.SelectFirstItem();
		}

		/// <summary>
		/// Loads the ballet departments.
		/// </summary>
		private void LoadBallet()
		{
			m_ballet = null;
			var c =
				new ts_DataDienstplanArten_C(ts_evt.aktConnection, false, m_bereich.WrappedObject);
			cboBallett.Properties.DataSource = c;
			cboBallett.SelectFirstItem();
		}

		/// <summary>
		/// Gets or sets the 'pre'-selected area.
		/// </summary>
		/// <remarks>
		/// Defaults to <b>null</b>.
		/// </remarks>
		/// <value>The area to be pre-selected.</value>
		public ts_Module? PreSelectedBereich { get; set; }

		/// <summary>
		/// Gets or sets the pre selected person.
		/// </summary>
		/// <value>The pre selected person.</value>
		public ts_DataPersonal PreSelectedPerson
		{
			get
			{
				return m_preselectedPerson;
			}
			set
			{
				// Setting a person also sets the area from the person's owner group; whichever of
				// the Pre* setters runs last decides PreSelectedBereich.
				m_preselectedPerson = value;
				if (m_preselectedPerson != null)
					PreSelectedBereich = m_preselectedPerson.BesitzerGruppe.Modul;
			}
		}

		public bool? PreGuestContract { get; set; }

		public Zeitraum? PreSelectedPeriod { get; set; }

		/// <summary>
		/// Gets or sets the 'Pre'-selected ordernumber
		/// </summary>
		public int? PreSelectedOrderNumber { get; set; }

		/// <summary>
		/// Gets or sets the pre selected produciton.
		/// </summary>
		/// <value>The pre selected produciton.</value>
		public ts_DataStueck PreSelectedStueck { get; set; }

		/// <summary>
		/// Gets or sets the pre selected role.
		/// </summary>
		/// <value>The pre selected role.</value>
		public ts_DataBesetzungStd PreSelectedRolle
		{
			get
			{
				return m_preselectedRolle;
			}
			set
			{
				// A role implies its production, so PreSelectedStueck follows the role.
				m_preselectedRolle = value;
				if (value != null)
					PreSelectedStueck = value.Stueck;
			}
		}

		/// <summary>
		/// Gets or Sets the pre selected workarea the wich is used to set
		/// Position, InstrumentType and InstrumentSubType after the Creation
		/// of the contract.
		/// </summary>
		public ts_DataArbeitsbereich PreselectedWorkArea
		{
			get
			{
				return m_preselectedWorkArea;
			}
			set
			{
				m_preselectedWorkArea = value;

				// The area follows the work area's department group, so assigning this after
				// PreSelectedPerson overrides that person's area.
				if (value != null)
					PreSelectedBereich = value.DienstplanArten.Gruppe.Modul;
			}
		}

		#endregion Public Members

		#region Selector Event Handling

		private void mnuSpielzeiten_Opening(object sender, CancelEventArgs e)
		{
			// Remembers which date picker the menu was opened over; the season item click reads it
			// from Tag.
			mnuSpielzeiten.Tag = ((ContextMenuStrip)sender).SourceControl;
		}

		private void lblDatumVon_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The menu opens just below the date picker, moved sideways so it lines up with the
			// clicked label.
			var location = new Point(lblDatumVon.Left - dtpVon.Left, dtpVon.Height);
			mnuSpielzeiten.Show(dtpVon, location);
		}

		private void lblDatumBis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var location = new Point(lblDatumBis.Left - dtpBis.Left, dtpBis.Height);
			mnuSpielzeiten.Show(dtpBis, location);
		}

		private void btnCreateNewPerson_Click(object sender, EventArgs e)
		{
			// After a new person is confirmed, the list is loaded again so that person can be
			// selected.
			var f = new frmPersNeuSuche();

			if (DialogResult.OK != f.ShowDialog())
				return;

			LoadPersons();
			cboPerson.EditValue = f.Person;
		}

		private void frmAddContract_HelpRequested(object sender, HelpEventArgs helpEventArgs)
		{
			// Opens the help file at the topic named after the form's Name.
			Help.ShowHelp(this, "jalbeno.chm", Name + ".htm");
		}

		#endregion

		#region LookUpEdit Event Handling

		private void cboArea_EditValueChanged(object sender, EventArgs e)
		{
			// The old area hides its group before the new one is taken; on the first change there
			// is no old area, hence the null check.
			m_bereich?.RunAction(HideControlsAction);
			// The person is kept across the reload because LoadPersons clears the selection, and
			// set again once the lists exist.
			var person = m_person;
			m_bereich = (ExtendedObject<ts_Module>)cboArea.EditValue;
			LoadPersons();
			LoadVertragstypen();
			LoadBesitzer();
			// Loads the area's own lists (departments, work areas) after owners exist, then shows
			// its group.
			m_bereich.RunAction(LoadDataAction);
			cboPerson.EditValue = person;
			m_bereich.RunAction(ShowControlsAction);
		}


		private void cboPerson_EditValueChanged(object sender, EventArgs e)
		{
			m_person = cboPerson.EditValue as ts_DataPersonal;
			// The person's default cost center is taken when there is one; otherwise the cost
			// center is cleared, so SetCostCenter can later fill it from the work area.
			if (m_person != null && m_person.PersEmployee != null && m_person.PersEmployee.DefaultCostCenter != null)
			{
				cboCostCenter.EditValue = m_person.PersEmployee.DefaultCostCenter;
			}
			else
			{
				cboCostCenter.EditValue = null;
			}
			dxErrorProvider.SetError(cboPerson, string.Empty);
		}

		private void cboOwner_EditValueChanged(object sender, EventArgs e)
		{
			m_besitzer = cboOwner.EditValue as ts_DataGroup;
			// Departments and cost centers depend on the owner group and are reloaded for each new
			// owner.
			dxErrorProvider.SetError(cboOwner, null);
			LoadDepartments();
			LoadCostCenters();
		}

		private void LoadCostCenters()
		{
			if (m_besitzer == null)
				return;

			// Only cost centers linked to the owner group are offered; the first one is selected,
			// so SetCostCenter leaves it as it is.
			var filteredCostCenters = new ts_DataCostCenterOwnerGroup_C(ts_evt.aktConnection,
				m_besitzer).Select(costCenterOwnerGroup => costCenterOwnerGroup.CostCenter)
					.ToList();

			cboCostCenter.Properties.DataSource = filteredCostCenters;
			cboCostCenter.SelectFirstItem();
		}

		private void cboContractType_EditValueChanged(object sender, EventArgs e)
		{
			m_vertragsArt = cboContractType.EditValue as ts_DataPersContractType;

			// Without a contract type, m_istGastVertrag is false and no templates are offered.
			if (m_vertragsArt == null)
			{
				m_istGastVertrag = false;
				cboTemplate.SetData("Name", (IList)null);
				cboTemplate.Properties.NullValuePrompt = string.Empty;
			}
			else
			{
				m_istGastVertrag = (m_vertragsArt.VArt != ts_DataPersContractType.ts_VArt.F);
				cboTemplate.SetData("Name", m_vertragsArt.Templates);
				var contractType = m_vertragsArt.Templates.FirstOrDefault();
				// The template prompt shows the first template's name, the one an empty template
				// selection stands for.
				cboTemplate.Properties.NullValuePrompt = contractType != null ? contractType.Name : string.Empty;

				UpdateStatus(m_vertragsArt);
				SetDefaultFeePerUnit(m_vertragsArt);

				if (PreSelectedOrderNumber == null)
				{
					// Position defaults are 1000 when m_istGastVertrag is true and 0 otherwise,
					// but only when no order number was preselected.
					if (m_istGastVertrag)
					{
						nudChoirPos.Properties.NullText = "1000";
						nudChoirPos.Properties.NullValuePrompt = "1000";
						nudOrchestraPos.Properties.NullText = "1000";
						nudOrchestraPos.Properties.NullValuePrompt = "1000";
					}
					else
					{
						nudChoirPos.Properties.NullText = "0";
						nudChoirPos.Properties.NullValuePrompt = "0";
						nudOrchestraPos.Properties.NullText = "0";
						nudOrchestraPos.Properties.NullValuePrompt = "0";
					}
				}
			}

			SetBudgetRelevant();
			dxErrorProvider.SetError(cboBudgetProduction, string.Empty);
			dxErrorProvider.SetError(cboContractType, string.Empty);
		}

		private void chkIsBudegtRelevant_CheckedChanged(object sender, EventArgs e)
		{
			SetBudgetRelevant();
		}

		/// <summary>
		/// Enable states follow from m_istGastVertrag and the budget check box. Example: true and
		/// unchecked enables everything with chkWerkunabhängig unchecked; false and unchecked
		/// checks and disables chkWerkunabhängig, which disables production, role and budget
		/// production; checked budget enables both productions and enables the role only when
		/// m_istGastVertrag is true.
		/// </summary>
		private void SetBudgetRelevant()
		{
			chkWerkunabhängig.Enabled = m_istGastVertrag && !chkIsBudegtRelevant.Checked;
			// Changing Checked here raises chkWerkunabhängig_CheckedChanged, which reloads
			// productions and roles.
			chkWerkunabhängig.Checked = !m_istGastVertrag && !chkIsBudegtRelevant.Checked;
			cboBudgetProduction.Enabled = m_istGastVertrag || chkIsBudegtRelevant.Checked;
			cboProduction.Enabled = m_istGastVertrag && !chkWerkunabhängig.Checked || chkIsBudegtRelevant.Checked;
			cboRole.Enabled = m_istGastVertrag && !chkWerkunabhängig.Checked;
		}

		private void SetDefaultFeePerUnit([NotNull] ts_DataPersContractType contractType)
		{
			// Contract types with VArt F get only rehearsal day, rehearsal hour and performance as
			// payment units; other types get every unit.
			if (contractType.VArt == ts_DataPersContractType.ts_VArt.F)
			{
				cboFeePerUnit.Properties.DataSource =
					ts_Tools.EnumToList(new ts_DataPersContractRolle.eVAbrechnung[] { })
						.Where(n => n.Key.EqualsAny(ts_DataPersContractRolle.eVAbrechnung.pRehearsalDay,
														ts_DataPersContractRolle.eVAbrechnung.pRehearsalHour, ts_DataPersContractRolle.eVAbrechnung.pPerformance)).ToList();
			}
			else
			{
				cboFeePerUnit.SetEnum<ts_DataPersContractRolle.eVAbrechnung>();
			}
			// The default unit comes from the contract service for the type's module and VArt.
			cboFeePerUnit.EditValue = m_contractService.Value.GetPaymentUnitType(contractType.Module, contractType.VArt);
		}

		private void UpdateStatus([NotNull] ts_DataPersContractType contractType)
		{
			var statusList = m_userService.Value.GetWriteableContractStatus(contractType);

			cboContractStatus.Properties.DataSource = statusList;

			ts_DataPersContractStatus defaultStatus = null;
			// The validation type's status for new contracts is taken when the user may write it;
			// otherwise the lowest Sort that is neither Storno nor AllocationCancellation is
			// taken.
			if (contractType.PersContractValidationType != null && contractType.PersContractValidationType.ContractStatusForNewContracts != null
				&& statusList.Contains(contractType.PersContractValidationType.ContractStatusForNewContracts))
			{
				defaultStatus = contractType.PersContractValidationType.ContractStatusForNewContracts;
			}
			else
			{
				defaultStatus = statusList
					.OrderBy(n => n.Sort)
					.FirstOrDefault(n => n.StatusTyp != ts_DataPersContractStatus.ContractStatusTyp.Storno &&
										 n.StatusTyp != ts_DataPersContractStatus.ContractStatusTyp.AllocationCancellation);
			}
			if (defaultStatus != null)
			{
				cboContractStatus.EditValue = defaultStatus;
			}
			else
			{
				// If no default was found, the first Acknowledgement status is used; if that is
				// missing too, the earlier value stays.
				var firstApplicableStatus = statusList.FirstOrDefault(s => s.StatusTyp == ts_DataPersContractStatus.ContractStatusTyp.Acknowledgement);
				if (firstApplicableStatus != null)
					cboContractStatus.EditValue = firstApplicableStatus;
			}
		}


		private void cboContractStatus_EditValueChanged(object sender, EventArgs e)
		{
			m_vertragsStatus = cboContractStatus.EditValue as ts_DataPersContractStatus;
			dxErrorProvider.SetError(cboContractStatus, string.Empty);
		}

		private void cboProduction_EditValueChanged(object sender, EventArgs e)
		{
			var production = cboProduction.EditValue as ts_DataStueck;
			// Roles are reloaded only when the production really changed; repeated notifications
			// for the same value are ignored.
			if (m_werk != production)
			{
				m_werk = production;
				dxErrorProvider.SetError(cboProduction, null);
				LoadRollen();
			}
		}

		private void cboRole_EditValueChanged(object sender, EventArgs e)
		{
			m_rolle = cboRole.EditValue as ts_DataBesetzungStd;
			dxErrorProvider.SetError(cboRole, string.Empty);
		}

		private void cboDepartment_EditValueChanged(object sender, EventArgs e)
		{
			// Selecting a department reloads the work cells and clears the work cell chosen
			// before.
			m_abteilung = cboDepartment.EditValue as ts_DataDienstplanArten;
			LoadArbeitsbereiche();
		}

		private void cboWorkCell_EditValueChanged(object sender, EventArgs e)
		{
			m_arbeitsbereich = cboWorkCell.EditValue as ts_DataArbeitsbereich;
			// A work cell may fill an empty cost center from its department's default.
			SetCostCenter(m_arbeitsbereich);
			dxErrorProvider.SetError(cboWorkCell, string.Empty);
		}

		private void cboChoir_EditValueChanged(object sender, EventArgs e)
		{
			m_chor = cboChoir.EditValue as ts_DataDienstplanArten;
			LoadStimmgruppen();
		}

		private void cboVoicePitch_EditValueChanged(object sender, EventArgs e)
		{
			m_stimmgruppe = cboVoicePitch.EditValue as ts_DataArbeitsbereich;
			SetCostCenter(m_stimmgruppe);
			dxErrorProvider.SetError(cboVoicePitch, string.Empty);
		}

		private void cboOrchestra_EditValueChanged(object sender, EventArgs e)
		{
			m_orchestra = cboOrchestra.EditValue as ts_DataDienstplanArten;
			LoadWorkareas();
		}

		private void cboWorkarea_EditValueChanged(object sender, EventArgs e)
		{
			m_workarea = cboWorkarea.EditValue as ts_DataArbeitsbereich;
			SetCostCenter(m_workarea);
			dxErrorProvider.SetError(cboWorkarea, string.Empty);
		}

		private void cboBallett_EditValueChanged(object sender, EventArgs e)
		{
			m_ballet = cboBallett.EditValue as ts_DataDienstplanArten;

			LoadBalletWorkareas();
		}

		private void cboBalletWorkArea_EditValueChanged(object sender, EventArgs e)
		{
			m_balletWorkarea = cboBalletWorkArea.EditValue as ts_DataArbeitsbereich;
			SetCostCenter(m_balletWorkarea);
			dxErrorProvider.SetError(cboBalletWorkArea, string.Empty);
		}

		private void cboProduction_Enter(object sender, EventArgs e)
		{
			// Productions are loaded on focus only when a date change has marked them as out of
			// date.
			if (m_reloadProductions)
				LoadProductions();
		}

		private void cboPersoBudgetProduction_Enter(object sender, EventArgs e)
		{
			// The budget production list is filled once, on first focus, from the period at that
			// moment; later focus keeps the list.
			if (cboBudgetProduction.Properties.DataSource == null)
			{
				var productions = ContractHelper.GetProductionsForLookupFilter(
					new Zeitraum(m_von, m_bis));

				cboBudgetProduction.Properties.DataSource = productions;
			}
		}

		private void cboDispoWorkArea_EditValueChanged(object sender, EventArgs e)
		{
			SetCostCenter((ts_DataArbeitsbereich)cboDispoWorkArea.EditValue);
		}

		/// <summary>
		/// Fills the cost center from the department default only when none is set. Example: a
		/// person without a default cost center clears it, and choosing a work area then takes its
		/// department's default.
		/// </summary>
		private void SetCostCenter(ts_DataArbeitsbereich workArea)
		{
			if (cboCostCenter.EditValue == null && workArea != null
				&& workArea.DienstplanArten.DefaultCostCenter != null)
				cboCostCenter.EditValue = workArea.DienstplanArten.DefaultCostCenter;
		}

		private void cboPersoBudgetProduction_EditValueChanged(object sender, EventArgs e)
		{
			dxErrorProvider.SetError(cboBudgetProduction, string.Empty);
		}

		private void chkWerkunabhängig_CheckedChanged(object sender, EventArgs e)
		{
			// The check box decides whether any productions or roles are offered, so both lists
			// are reloaded.
			LoadProductions();
		}

		private void nudPos_Spin(object sender, SpinEventArgs e)
		{
			var c = (SpinEdit)sender;
			// Only an empty editor is seeded: the prompt number becomes its value before the spin
			// is applied, so a typed value is never overwritten.
			if (c.EditValue != null)
				return;
			int nullValuePrompt;
			// A prompt that is not an integer leaves the editor empty.
			if (!int.TryParse(c.Properties.NullValuePrompt, NumberStyles.Integer, CultureInfo.InvariantCulture, out nullValuePrompt))
				return;
			c.EditValue = nullValuePrompt;
		}
		#endregion
	}
}
