/*
 * A dialog that gathers the inputs for creating a cash command: department, wage type, budget
 * item, accounting month, allocation group, cost unit and salary levels. On Load it reads the
 * user's stored settings once and passes them to each selector initializer. Each initializer fills
 * a DevExpress lookup from the basic cache and preselects the stored entry or the first item. OK
 * copies the controls' values into a CreatePersoCashCommandParameter, marks every missing field
 * through the error provider, and hands the parameter to CashCommandCreator. Only when creation
 * succeeds does it store the choices and close with DialogResult.OK. Set Modules before the form
 * loads, because the department, wage type and budget item filters read it during Load.
 */
namespace Jalbeno.Perso.Forms.Payment
{
    using Core.Interfaces;
    using Core.Settings;
    using DataClasses;
    using DataClasses.Budget;
    using DataClasses.CashCommand;
    using DataClasses.Dispo;
    using DataClasses.Global;
    using DataClasses.Perso;
    using DataClasses.Personal;
    using DataClasses.Security;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Dispo.Payment;
    using Framework.Extensions;
    using Framework.Forms;
    using Framework.Forms.Extensions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    
    public class CreatePersoCashCommandDialog : Form
    {
        /// <summary>
        /// Used only to build the CashCommandCreator in btnOK_Click.
        /// </summary>
        private readonly ICashCommandService m_ccc;

        /// <summary>
        /// Holds the per-user dialog settings; LoadSettings and SaveSettings must use the same key
        /// and section, or stored choices are never found again.
        /// </summary>
        private readonly ISettingsService m_settingsService;

        /// <summary>
        /// The filtered department list; its factory runs on the first Value access in
        /// InitializeDepartmentsSelector, so it sees the Modules value current at Load, not at
        /// construction.
        /// </summary>
        private readonly Lazy<IList<ts_DataDienstplanArten>> m_departments;

        private IContainer components;
        private LookUpEdit cboAllocationGroup;
        private Label lblWageType;
        private Label lblBudgetItem;
        private LookUpEdit cboBudgetItem;
        private LookUpEdit cboWageType;
        private Label lblAllocationGroup;
        private Label lblDepartment;
        private Label lblAccountingMonth;
        private LookUpEdit cboDepartment;
        private KWMonthPickerWithNavigation kwmpAccountingMonth;
        private Panel pnlFooter;
        private Button btnOK;
        private Button btnCancel;
        private LabelWithDivider lblFootDivider;
        private Panel pnlHeader;
        private LabelWithDivider lblHeadDivider;
        private Label lblDescription;
        private Label lblCaption;
        private PictureBox pbIcon;
        private LookUpEdit cboCostUnit;
        private Label lblCostUnit;
        private Label lblSalaryLevel;
        private CheckedListBox clbSalaryLevel;
        private ErrorProviderEx errorProviderEx;

        /// <summary>
        /// InitializeComponent must run before any selector initializer touches the controls; those
        /// initializers run later, in the Load handler.
        /// </summary>
        public CreatePersoCashCommandDialog(ICashCommandService ccc, ISettingsService settingsService)
        {
            m_ccc = ccc;
            m_settingsService = settingsService;

            InitializeComponent();

            m_departments = new Lazy<IList<ts_DataDienstplanArten>>(InitializeDepartments);
        }

        /// <summary>The modules whose departments, wage types and budget items the dialog offers (the staff planning's by default).</summary>
        public ts_Module Modules { get; set; } = ts_Module.Perso;

        /// <summary>
        /// Modul is tested with a bitwise AND, so a group is kept if it shares at least one flag
        /// with Modules. ToList fixes the result, so the list does not change for the life of the
        /// dialog.
        /// </summary>
        private IList<ts_DataDienstplanArten> InitializeDepartments()
        {
            // Only roster groups of the modules where the current user holds Edit rights for night base
            // planning are offered. If there are none, the list is empty and the department check
            // in VerifyUserInput blocks OK.
            var departments =
                ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.DienstplanArten).
                    Where(
                        n =>
                        (n.Gruppe.Modul & Modules) != 0 &&
                        ts_evt.Security.User.RightInGroup(n.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Nachtbasisplanung) ==
                        GroupRight.Edit).ToList();
            return departments;
        }

        /// <summary>
        /// The initializers each accept a null settings object and then fall back to their first
        /// entry; the order here only matters in that settings must be loaded first.
        /// </summary>
        private void CreatePersoCashCommandDialog_Load(object sender, EventArgs e)
        {
            var settings = LoadSettings();

            InitializeDepartmentsSelector();
            InitializeWageTypeSelector(settings);
            InitializeBudgetItemSelector(settings);
            InitializeAccountingMonthSelector();
            InitializeAllocationGroupSelector(settings);
            InitializeCostUnitSelector(settings);
            InitializeSalaryLevelSelector(settings);
        }

        /// <summary>
        /// Every cached salary level is listed, unfiltered by Modules. A level is pre-checked if
        /// its id is in the stored SalaryLevelIds. For example, stored ids {3, 5} check exactly
        /// those two levels. With no settings nothing is checked, so VerifyUserInput flags this
        /// list until the user checks one.
        /// </summary>
        private void InitializeSalaryLevelSelector(CreateCashCommandDialogSettings settings)
        {
            var salaryLevels = ts_evt.BasicCache.GetData_C<ts_DataSalaryLevel_C>(ts_BasicData.SalaryLevel);

            var selectedIds = new HashSet<int>();

            if (settings != null)
            {
                selectedIds.AddRange(settings.SalaryLevelIds);
            }

            foreach (ts_DataSalaryLevel level in salaryLevels)
            {
                clbSalaryLevel.Items.Add(level, selectedIds.Contains(level.SalaryLevelId));
            }
        }

        /// <summary>
        /// Only cost units bookable now are offered. A stored cost unit that is no longer bookable
        /// is not found in the list, so the first bookable unit is preselected instead.
        /// </summary>
        private void InitializeCostUnitSelector(CreateCashCommandDialogSettings settings)
        {
            var costUnits = ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).Where(u => u.IsBookableNow).ToList();

            ts_DataCostUnit defaultCostUnit = null;

            if (settings != null)
            {
                defaultCostUnit = costUnits.FirstOrDefault(c => c.CostUnitId == settings.CostUnitId);
            }

            // The edit box shows Number; the drop-down lists Number and Description without a
            // header row.
            cboCostUnit.Properties.DisplayMember = "Number";
            cboCostUnit.Properties.Columns.Add(new LookUpColumnInfo("Number"));
            cboCostUnit.Properties.Columns.Add(new LookUpColumnInfo("Description"));
            cboCostUnit.Properties.ShowHeader = false;
            cboCostUnit.Properties.DataSource = costUnits;

            if (defaultCostUnit != null)
            {
                // EditValue is set to the row object itself, which GetUserInputData later casts
                // back to ts_DataCostUnit.
                cboCostUnit.EditValue = defaultCostUnit;
            }
            else
            {
                cboCostUnit.SelectFirstItem();
            }
        }

        /// <summary>
        /// No department is preselected and SaveSettings stores none, so the user must pick one
        /// each time or the department check in VerifyUserInput blocks OK.
        /// </summary>
        private void InitializeDepartmentsSelector()
        {
            cboDepartment.Properties.DisplayMember = "DienstplanBez";
            cboDepartment.Properties.ShowHeader = false;
            cboDepartment.Properties.Columns.Add(new LookUpColumnInfo("DienstplanBez"));
            cboDepartment.Properties.DataSource = m_departments.Value;
        }

        private void InitializeWageTypeSelector(CreateCashCommandDialogSettings settings)
        {
            var allWageTypes = ts_evt.BasicCache.GetData_C<ts_DataWageType_C>(ts_BasicData.WageType).Where(w => (w.Module & Modules) != 0).ToList();

            ts_DataWageType defaultWageType = null;
            if (settings != null)
            {
                defaultWageType = allWageTypes.FirstOrDefault(w => w.WageTypeId == settings.WageTypeId);
            }

            // When Modules matches no wage type the box is disabled and stays empty.
            // VerifyUserInput then reports it missing, so OK cannot succeed.
            cboWageType.Enabled = allWageTypes.Count > 0;

            cboWageType.Properties.DisplayMember = "Number";
            cboWageType.Properties.Columns.Add(new LookUpColumnInfo("Number"));
            cboWageType.Properties.Columns.Add(new LookUpColumnInfo("Description"));
            cboWageType.Properties.ShowHeader = false;
            cboWageType.Properties.DataSource = allWageTypes;

            if (defaultWageType != null)
            {
                cboWageType.EditValue = defaultWageType;
            }
            else
            {
                cboWageType.SelectFirstItem();
            }
        }

        /// <summary>
        /// Budget items are filtered to Modules the same way as wage types, but the box stays
        /// enabled even when the list is empty.
        /// </summary>
        private void InitializeBudgetItemSelector(CreateCashCommandDialogSettings settings)
        {
            var allBudgetItems = ts_evt.BasicCache.GetData_C<ts_DataBudgetItem_C>(ts_BasicData.BudgetItem).Where(b => (b.Module & Modules) != 0).ToList();

            ts_DataBudgetItem defaultBudgetItem = null;
            if (settings != null)
            {
                defaultBudgetItem = allBudgetItems.FirstOrDefault(b => b.BudgetItemId == settings.BudgetItemId);
            }

            cboBudgetItem.Properties.DisplayMember = "Number";
            cboBudgetItem.Properties.Columns.Add(new LookUpColumnInfo("Number"));
            cboBudgetItem.Properties.Columns.Add(new LookUpColumnInfo("Description"));
            cboBudgetItem.Properties.ShowHeader = false;
            cboBudgetItem.Properties.DataSource = allBudgetItems;

            // Auswahl absichern
            cboBudgetItem.SelectFirstItem();

            // A stored budget item found in the filtered list overrides the first-item selection
            // made just above.
            if (defaultBudgetItem != null)
            {
                cboBudgetItem.EditValue = defaultBudgetItem;
            }
            else
            {
                cboBudgetItem.SelectFirstItem();
            }
        }

        /// <summary>
        /// Defaults to the first day of the current month, replacing the designer's value. The
        /// month is not stored in the settings, so it resets every time the dialog opens.
        /// </summary>
        private void InitializeAccountingMonthSelector()
        {
            kwmpAccountingMonth.Value = DateTime.Today.GetFirstDayInMonth();
        }

        /// <summary>
        /// Allocation groups are not filtered by Modules; they are displayed by description with
        /// their number as a second column.
        /// </summary>
        private void InitializeAllocationGroupSelector(CreateCashCommandDialogSettings settings)
        {
            var allAllocationGroups = ts_evt.BasicCache.GetData_C<ts_DataAllocationGroup_C>(ts_BasicData.AllocationGroup);

            ts_DataAllocationGroup defaultAllocationGroup = null;
            if (settings != null)
            {
                defaultAllocationGroup = allAllocationGroups.FirstOrDefault(a => a.AllocationGroupId == settings.AllocationGroupId);
            }

            cboAllocationGroup.Properties.DisplayMember = "AllocationGroupDescription";
            cboAllocationGroup.Properties.Columns.Add(new LookUpColumnInfo("AllocationGroupDescription"));
            cboAllocationGroup.Properties.Columns.Add(new LookUpColumnInfo("AllocationGroupNo"));
            cboAllocationGroup.Properties.ShowHeader = false;
            cboAllocationGroup.Properties.DataSource = allAllocationGroups;

            cboAllocationGroup.SelectFirstItem();

            if (defaultAllocationGroup != null)
            {
                cboAllocationGroup.EditValue = defaultAllocationGroup;
            }
            else
            {
                cboAllocationGroup.SelectFirstItem();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// If validation fails or the creator returns false, the dialog stays open with the inputs
        /// unchanged. Settings are stored only after a successful creation, so a failed attempt
        /// does not overwrite the last good choices.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CreatePersoCashCommandParameter parameter = GetUserInputData();

            if (!VerifyUserInput(parameter))
            {
                return;
            }

            // A new creator is built on each click around the injected service.
            CashCommandCreator ccc = new CashCommandCreator(m_ccc);

            var result = ccc.CreatePersoCashCommand(parameter);

            if (!result)
            {
                return;
            }

            SaveSettings(parameter);

            DialogResult = DialogResult.OK;
            Close();
        }

        private CreatePersoCashCommandParameter GetUserInputData()
        {
            // EditValue holds the selected row object, as the initializers set it, or null when
            // nothing is chosen.
            var dept = (ts_DataDienstplanArten)cboDepartment.EditValue;

            // A chosen department becomes a one-element list; no choice stays null, which
            // VerifyUserInput treats like an empty list.
            var parameter = new CreatePersoCashCommandParameter
                                {
                                    AccountingMonth = kwmpAccountingMonth.YearMonth,
                                    Departments = dept == null ? null : new List<ts_DataDienstplanArten> {dept},
                                    AllocationGroup = (ts_DataAllocationGroup)cboAllocationGroup.EditValue,
                                    BudgetItem = (ts_DataBudgetItem)cboBudgetItem.EditValue,
                                    WageType = (ts_DataWageType)cboWageType.EditValue,
                                    CostUnit = (ts_DataCostUnit)cboCostUnit.EditValue,
                                    SalaryLevels = GetCheckedSalaryLevels()
                                };
            return parameter;
        }

        /// <summary>
        /// Only checked items of type ts_DataSalaryLevel are taken. The HashSet drops duplicates
        /// under that type's equality, and the result is empty when nothing is checked.
        /// </summary>
        private HashSet<ts_DataSalaryLevel> GetCheckedSalaryLevels()
        {
            var list = clbSalaryLevel.CheckedItems.OfType<ts_DataSalaryLevel>();
            var set = new HashSet<ts_DataSalaryLevel>(list);
            return set;
        }

        /// <summary>
        /// Earlier errors are cleared first, then every field is checked without stopping at the
        /// first gap, so all missing inputs are marked at once. The accounting month is not
        /// checked.
        /// </summary>
        private bool VerifyUserInput(CreatePersoCashCommandParameter parameter)
        {
            errorProviderEx.ClearErrors();

            if (parameter.AllocationGroup == null)
            {
                errorProviderEx.SetError(cboAllocationGroup, Properties.Resources.CreatePersoCashCommandDialog_VerifyUserInput_InputMissing);
            }

            if (parameter.BudgetItem == null)
            {
                errorProviderEx.SetError(cboBudgetItem, Properties.Resources.CreatePersoCashCommandDialog_VerifyUserInput_InputMissing);
            }

            if (parameter.CostUnit == null)
            {
                errorProviderEx.SetError(cboCostUnit, Properties.Resources.CreatePersoCashCommandDialog_VerifyUserInput_InputMissing);
            }

            if (parameter.Departments == null || parameter.Departments.Count == 0)
            {
                errorProviderEx.SetError(cboDepartment, Properties.Resources.CreatePersoCashCommandDialog_VerifyUserInput_InputMissing);
            }

            if (parameter.SalaryLevels == null || parameter.SalaryLevels.Count == 0)
            {
                errorProviderEx.SetError(clbSalaryLevel, Properties.Resources.CreatePersoCashCommandDialog_VerifyUserInput_InputMissing);
            }

            if (parameter.WageType == null)
            {
                errorProviderEx.SetError(cboWageType, Properties.Resources.CreatePersoCashCommandDialog_VerifyUserInput_InputMissing);
            }

            // True only when none of the checks above called SetError.
            return !errorProviderEx.HasErrors;
        }

        /// <summary>
        /// This runs only after VerifyUserInput succeeded, so each dereference below is on a
        /// non-null value. Only ids are stored, and LoadSettings matches them against freshly
        /// loaded cache data on the next Load. Department and month are not stored.
        /// </summary>
        private void SaveSettings(CreatePersoCashCommandParameter parameter)
        {
            var setting = new CreateCashCommandDialogSettings
                              {
                                  AllocationGroupId = parameter.AllocationGroup.AllocationGroupId,
                                  BudgetItemId = parameter.BudgetItem.BudgetItemId,
                                  CostUnitId = parameter.CostUnit.CostUnitId,
                                  SalaryLevelIds = parameter.SalaryLevels.Select(s => s.SalaryLevelId).ToArray(),
                                  WageTypeId = parameter.WageType.WageTypeId
                              };

            // The key and section must match those in LoadSettings.
            m_settingsService.SetUserSetting(new SettingsInfo
                                                 {
                                                     Key = "CreatePersoCashCommandDialog",
                                                     Section = "Settings"
                                                 }, setting);
        }

        private CreateCashCommandDialogSettings LoadSettings()
        {
            return
                m_settingsService.GetUserSetting<CreateCashCommandDialogSettings>(new SettingsInfo
                                                                                      {
                                                                                          Key =
                                                                                              "CreatePersoCashCommandDialog",
                                                                                          Section = "Settings"
                                                                                      }, false);
        }

        /// <summary>
        /// Releases the designer component container when the form is disposed, then lets the base
        /// class dispose the controls.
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
        /// Builds and lays out the controls. Texts, positions and button kinds come from the form's
        /// resources. The Click handlers for OK and Cancel and the Load handler that fills the
        /// selectors are wired here, so the selectors stay empty until Load fires. The accounting
        /// month set here is replaced on Load.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CreatePersoCashCommandDialog));
            this.cboAllocationGroup = new LookUpEdit();
            this.lblWageType = new Label();
            this.lblBudgetItem = new Label();
            this.cboBudgetItem = new LookUpEdit();
            this.cboWageType = new LookUpEdit();
            this.lblAllocationGroup = new Label();
            this.lblDepartment = new Label();
            this.lblAccountingMonth = new Label();
            this.lblCaption = new Label();
            this.lblDescription = new Label();
            this.cboDepartment = new LookUpEdit();
            this.pbIcon = new PictureBox();
            this.btnOK = new Button();
            this.pnlFooter = new Panel();
            this.btnCancel = new Button();
            this.lblFootDivider = new LabelWithDivider();
            this.pnlHeader = new Panel();
            this.lblHeadDivider = new LabelWithDivider();
            this.kwmpAccountingMonth = new KWMonthPickerWithNavigation();
            this.cboCostUnit = new LookUpEdit();
            this.lblCostUnit = new Label();
            this.clbSalaryLevel = new CheckedListBox();
            this.lblSalaryLevel = new Label();
            this.errorProviderEx = new ErrorProviderEx();
            ((ISupportInitialize)(this.cboAllocationGroup.Properties)).BeginInit();
            ((ISupportInitialize)(this.cboBudgetItem.Properties)).BeginInit();
            ((ISupportInitialize)(this.cboWageType.Properties)).BeginInit();
            ((ISupportInitialize)(this.cboDepartment.Properties)).BeginInit();
            ((ISupportInitialize)(this.pbIcon)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((ISupportInitialize)(this.cboCostUnit.Properties)).BeginInit();
            ((ISupportInitialize)(this.errorProviderEx)).BeginInit();
            this.SuspendLayout();
            // 
            // cboAllocationGroup
            // 
            resources.ApplyResources(this.cboAllocationGroup, "cboAllocationGroup");
            this.cboAllocationGroup.Name = "cboAllocationGroup";
            this.cboAllocationGroup.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cboAllocationGroup.Properties.Buttons"))))});
            this.cboAllocationGroup.Properties.NullText = resources.GetString("cboAllocationGroup.Properties.NullText");
            this.cboAllocationGroup.Properties.ShowHeader = false;
            // 
            // lblWageType
            // 
            resources.ApplyResources(this.lblWageType, "lblWageType");
            this.lblWageType.Name = "lblWageType";
            // 
            // lblBudgetItem
            // 
            resources.ApplyResources(this.lblBudgetItem, "lblBudgetItem");
            this.lblBudgetItem.Name = "lblBudgetItem";
            // 
            // cboBudgetItem
            // 
            resources.ApplyResources(this.cboBudgetItem, "cboBudgetItem");
            this.cboBudgetItem.Name = "cboBudgetItem";
            this.cboBudgetItem.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cboBudgetItem.Properties.Buttons"))))});
            this.cboBudgetItem.Properties.NullText = resources.GetString("cboBudgetItem.Properties.NullText");
            this.cboBudgetItem.Properties.ShowHeader = false;
            // 
            // cboWageType
            // 
            resources.ApplyResources(this.cboWageType, "cboWageType");
            this.cboWageType.Name = "cboWageType";
            this.cboWageType.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cboWageType.Properties.Buttons"))))});
            this.cboWageType.Properties.NullText = resources.GetString("cboWageType.Properties.NullText");
            // 
            // lblAllocationGroup
            // 
            resources.ApplyResources(this.lblAllocationGroup, "lblAllocationGroup");
            this.lblAllocationGroup.Name = "lblAllocationGroup";
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // lblAccountingMonth
            // 
            resources.ApplyResources(this.lblAccountingMonth, "lblAccountingMonth");
            this.lblAccountingMonth.Name = "lblAccountingMonth";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // cboDepartment
            // 
            resources.ApplyResources(this.cboDepartment, "cboDepartment");
            this.cboDepartment.Name = "cboDepartment";
            this.cboDepartment.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cboDepartment.Properties.Buttons"))))});
            this.cboDepartment.Properties.NullText = resources.GetString("cboDepartment.Properties.NullText");
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.lblFootDivider);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblFootDivider
            // 
            resources.ApplyResources(this.lblFootDivider, "lblFootDivider");
            this.lblFootDivider.Name = "lblFootDivider";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblHeadDivider);
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblCaption);
            this.pnlHeader.Controls.Add(this.pbIcon);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeadDivider
            // 
            resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
            this.lblHeadDivider.Name = "lblHeadDivider";
            // 
            // kwmpAccountingMonth
            // 
            resources.ApplyResources(this.kwmpAccountingMonth, "kwmpAccountingMonth");
            this.kwmpAccountingMonth.Name = "kwmpAccountingMonth";
            this.kwmpAccountingMonth.TimeUnit = KWMonthPicker.eTimeUnit.Month;
            this.kwmpAccountingMonth.Value = new DateTime(2009, 9, 1, 0, 0, 0, 0);
            // 
            // cboCostUnit
            // 
            resources.ApplyResources(this.cboCostUnit, "cboCostUnit");
            this.cboCostUnit.Name = "cboCostUnit";
            this.cboCostUnit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cboCostUnit.Properties.Buttons"))))});
            this.cboCostUnit.Properties.NullText = resources.GetString("cboCostUnit.Properties.NullText");
            this.cboCostUnit.Properties.ShowHeader = false;
            // 
            // lblCostUnit
            // 
            resources.ApplyResources(this.lblCostUnit, "lblCostUnit");
            this.lblCostUnit.Name = "lblCostUnit";
            // 
            // clbSalaryLevel
            // 
            this.clbSalaryLevel.CheckOnClick = true;
            this.clbSalaryLevel.FormattingEnabled = true;
            resources.ApplyResources(this.clbSalaryLevel, "clbSalaryLevel");
            this.clbSalaryLevel.Name = "clbSalaryLevel";
            // 
            // lblSalaryLevel
            // 
            resources.ApplyResources(this.lblSalaryLevel, "lblSalaryLevel");
            this.lblSalaryLevel.Name = "lblSalaryLevel";
            // 
            // errorProviderEx
            // 
            this.errorProviderEx.ContainerControl = this;
            // 
            // CreatePersoCashCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblSalaryLevel);
            this.Controls.Add(this.clbSalaryLevel);
            this.Controls.Add(this.cboCostUnit);
            this.Controls.Add(this.lblCostUnit);
            this.Controls.Add(this.cboAllocationGroup);
            this.Controls.Add(this.lblWageType);
            this.Controls.Add(this.lblBudgetItem);
            this.Controls.Add(this.cboBudgetItem);
            this.Controls.Add(this.cboWageType);
            this.Controls.Add(this.lblAllocationGroup);
            this.Controls.Add(this.lblDepartment);
            this.Controls.Add(this.lblAccountingMonth);
            this.Controls.Add(this.cboDepartment);
            this.Controls.Add(this.kwmpAccountingMonth);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "CreatePersoCashCommandDialog";
            this.Load += new EventHandler(this.CreatePersoCashCommandDialog_Load);
            ((ISupportInitialize)(this.cboAllocationGroup.Properties)).EndInit();
            ((ISupportInitialize)(this.cboBudgetItem.Properties)).EndInit();
            ((ISupportInitialize)(this.cboWageType.Properties)).EndInit();
            ((ISupportInitialize)(this.cboDepartment.Properties)).EndInit();
            ((ISupportInitialize)(this.pbIcon)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            ((ISupportInitialize)(this.cboCostUnit.Properties)).EndInit();
            ((ISupportInitialize)(this.errorProviderEx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
