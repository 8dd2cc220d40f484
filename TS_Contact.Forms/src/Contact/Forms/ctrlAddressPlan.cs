/*
 * Builds the filter side panel for address plans and turns the user's choices into a PersonFilter
 * or PlanFilter for the caller. The constructor fills the combo boxes; picking a plan in
 * cboSelection then drives which group boxes are visible and which controls are enabled, and loads
 * its owner groups, contact categories, contract types and sex filter into the controls. Handlers
 * copy each combo's current value into the public properties, which GetPersonFilter and
 * GetPlanFilter read together with the trees and the period picker. LoadUserSettings and
 * SaveUserSettings keep the last department, plan and season per user under one settings section.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Contact.Forms.AddressPlanWizard;
using Jalbeno.Core;
using Jalbeno.Core.Controls.Filter;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Infragistics.Forms;
using Jalbeno.Kontakt.Addressplan;
using DevExpress.XtraEditors.Controls;

namespace Jalbeno.Contact.Forms
{
    [ToolboxItem(false)]
    public partial class ctrlAddressPlan : UserControl
    {
        private const string SettingsSection = "Addressplan";
        private const string DepartmentKey = "LastSelectedDepartmentId";
        private const string SeasonKey = "LastSelectedSeasonId";
        private const string PlanKey = "LastSelectedPlanId";
        /// <summary>
        /// Marks a user setting that is absent or was cleared; LoadUserSettings skips any key whose
        /// stored value equals it, and AddPlan passes it as the second argument to the new plan
        /// collection.
        /// </summary>
        private const int NoValue = -100;

        /// <summary>
        /// Tree behind the cboGroup drop-down; its ActiveNodeNames are the owner groups that both
        /// filters send on as permission or owner groups.
        /// </summary>
        private OwnerGroupTreeView m_ownerGroupTreeView;
        private readonly IMessageService m_messageService;

        /// <summary>
        /// The three group lists are deferred LINQ queries over the current user's groups, one per
        /// permission area, so they are evaluated again on each Intersect in the permission checks.
        /// </summary>
        private IEnumerable<ts_DataClass> m_gsContracts;

        private IEnumerable<ts_DataClass> m_gsContacts;

        private IEnumerable<ts_DataClass> m_gsCast;

        public ctrlAddressPlan()
        {
            // Resolved before InitializeComponent, so the message service exists before any
            // designer-wired handler can run.
            m_messageService = Dependency.Resolve<IMessageService>();
            InitializeComponent();

            m_gsContracts =
                ts_evt.Security.User.UserGroups.Where(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Contracts)
                      .Select(ug => ug.Gruppe);
            m_gsContacts =
                ts_evt.Security.User.UserGroups.Where(
                    ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Contacts).Select(ug => ug.Gruppe);
            m_gsCast =
                ts_evt.Security.User.UserGroups.Where(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Casts)
                      .Select(ug => ug.Gruppe);

            // The tree is created and given to cboGroup after InitializeComponent, because
            // cboGroup only exists once the designer code has run.
            m_ownerGroupTreeView = new OwnerGroupTreeView();
            m_ownerGroupTreeView.TreeViewAfterCheck += ownerGroupTreeView_TreeViewAfterCheck;

            cboGroup.NullText = Properties.Resources.ctrlAddressPlan_AllOwner_NullText;
            cboGroup.Tree = m_ownerGroupTreeView;

            // Group box styling comes before the combo setup, which may already select a plan and
            // change group box visibility.
            InitializeGroupBoxes();
            InitializeComboBoxes();
        }

        private void InitializeGroupBoxes()
        {
            gbFilterSettingsFunctions.SetGroupBoxJalbenoStyle();
            gbFilterSettingsGuest.SetGroupBoxJalbenoStyle();
            gbFilterSettingsSex.SetGroupBoxJalbenoStyle();
            gbGeneralSettings.SetGroupBoxJalbenoStyle();
            gbProduction.SetGroupBoxJalbenoStyle();
        }

        private void InitializeComboBoxes()
        {
            cboSeason.Properties.DisplayMember = "Name";
            cboSeason.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboSeason.Properties.ShowHeader = false;
            cboSeason.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Season);

            // Three extra buttons are added next to the designer button; their Tag of type
            // ButtonKind is what cboSelection_Properties_ButtonClick switches on.
            cboSelection.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.EditItem));
            cboSelection.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.AddItem));
            cboSelection.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.DeleteItem));

            // The list is filtered by the user's groups before the first entry is selected, so
            // only a plan the user may see can start selected.
            UpdatePlanDatasource();
            cboSelection.SelectFirstItem();

            cboSelection.Properties.DisplayMember = "Name";
            cboSelection.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboSelection.Properties.ShowHeader = false;
            // Every button except the drop-down arrow (kind Combo) is enabled only when the
            // address plan permission is at least Write, so read-only users can pick plans but not
            // edit, add or delete them.
            foreach (EditorButton button in cboSelection.Properties.Buttons)
            {
                if (button.Kind == ButtonPredefines.Combo)
                    continue;
                button.Enabled = ts_DataAddressPlan_C.GetPermission() >= SQLRight.Write;
            }

            cboProduction.Properties.Columns.Add(new LookUpColumnInfo("Titel", 130));
            cboProduction.Properties.Columns.Add(new LookUpColumnInfo("Inszenierung", 70));
            cboProduction.Properties.DisplayMember = "Titel";
            cboProduction.Properties.NullValuePrompt = Properties.Resources.ctrlAddressPlan_InitializeComboBoxes_ProductionNullValue;
            // Both production and department may stay empty, in which case their null value
            // prompts are shown and the properties stay null.
            cboProduction.MakeNullableFilter();

            // Rows with DienstplanArtenID 0 are left out of the department list.
            cboDepartment.SetData("ShortName",
                    ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.Department)
                    .Where(aa => aa.DienstplanArtenID != 0).ToList());
            cboDepartment.Properties.NullValuePrompt = Properties.Resources.ctrlAddressPlan_InitializeComboBoxes_NoFilter;
            cboDepartment.EditValue = null;
            cboDepartment.MakeNullableFilter();

            ctrlContactCategoryTreeView1.Fill(PersonFilter.CompanyPerson.Own);
        }

        /// <summary>
        /// Loads all address plans and keeps only those the user may see; the plan's
        /// FilterProductionteam picks which permission area is checked.
        /// </summary>
        private void UpdatePlanDatasource()
        {
            var cc = new ts_DataAddressPlan_C(ts_evt.aktConnection, true);
            // ContractGuestlist is checked against contract groups, GuestList against contact
            // groups, and every other value, production lists included, against cast groups.
            var nCC = cc.Where(ap => ap.FilterProductionteam == ts_DataAddressPlan.CastSelection.ContractGuestlist
                                ? CheckContractListPermission(ap)
                                : ap.FilterProductionteam == ts_DataAddressPlan.CastSelection.GuestList
                                      ? CheckContactListPermission(ap)
                                      : CheckCastListPermission(ap));
            // Stored as a List, which LoadUserSettings relies on when it casts the DataSource back
            // to find a saved plan.
            cboSelection.Properties.DataSource = nCC.ToList();
        }

        /// <summary>
        /// A plan is visible when its owner groups share at least one group with the user's groups
        /// of the matching area; when the name lookup returns null the plan is always shown.
        /// </summary>
        private bool CheckContractListPermission(ts_DataAddressPlan plan)
        {
            List<ts_DataGroup> grouplist = ts_DataGroup_C.GetGroupsByNames(plan.Settings.OwnerGroups);
            if (grouplist == null)
                return true;
            return grouplist.Intersect(m_gsContracts).Any();
        }

        private bool CheckContactListPermission(ts_DataAddressPlan plan)
        {
            List<ts_DataGroup> grouplist = ts_DataGroup_C.GetGroupsByNames(plan.Settings.OwnerGroups);
            if (grouplist == null)
                return true;
            return grouplist.Intersect(m_gsContacts).Any();
        }

        private bool CheckCastListPermission(ts_DataAddressPlan plan)
        {
            List<ts_DataGroup> grouplist = ts_DataGroup_C.GetGroupsByNames(plan.Settings.OwnerGroups);
            if (grouplist == null)
                return true;
            return grouplist.Intersect(m_gsCast).Any();
        }

        #region Properties

        public ts_DataStueck Production { get; set; }

        public ts_DataDienstplanArten Department { get; set; }

        public ts_DataAddressPlan Plan { get; set; }

        public ts_DataSpielzeit Season { get; set; }

        public ts_Module Modul { get; set; }

        public ts_DataGroup OwnerGroup { get; set; }

        #endregion

        /// <summary>
        /// Passes the new season to the period picker first, even when no plan is selected, so the
        /// period always follows the season.
        /// </summary>
        private void cboSeason_EditValueChanged(object sender, EventArgs e)
        {
            Season = cboSeason.EditValue as ts_DataSpielzeit;
            extendedPeriodPickerVertical1.Manager.Season = Season;

            if (Plan == null)
                return;

            ts_DataAddressPlan addressPlan = Plan;
            // Plans of kind ProductionCastList or ProductionGuestList filter by production instead
            // of department: the production box is shown and enabled and the department box
            // disabled, otherwise the reverse.
            var state = (addressPlan.FilterProductionteam == ts_DataAddressPlan.CastSelection.ProductionCastList)
                        || (addressPlan.FilterProductionteam == ts_DataAddressPlan.CastSelection.ProductionGuestList);

            gbProduction.Visible = state;
            cboProduction.Enabled = state;
            cboDepartment.Enabled = !state;

            if (state)
            {
                LoadProductions();
            }
        }

        /// <summary>
        /// Reads the season from the combo again rather than trusting the property; with no season
        /// the production list keeps its old data source.
        /// </summary>
        private void LoadProductions()
        {
            Season = cboSeason.EditValue as ts_DataSpielzeit;
            if (Season == null)
                return;
            var ps = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter {Season = Season});
            cboProduction.Properties.DataSource = ps;
        }

        /// <summary>
        /// Reloads the owner group tree and checks the plan's owner groups in it.
        /// </summary>
        private void ShowOwnerGroups(ts_DataAddressPlan act)
        {
            m_ownerGroupTreeView.LoadTreeView(false, true);

            // A plan without owner groups gets one default group named after its module; this
            // changes the plan's settings in memory only, nothing is saved here.
            if (act.Settings.OwnerGroups.Count == 0)
            {
                ts_Module modul = act.Settings.Modul;
                string group = TreeViewHelper.GetNameByModul(modul);

                if (!string.IsNullOrEmpty(group))
                {
                    act.Settings.OwnerGroups = new List<string> {group};
                }
            }
            m_ownerGroupTreeView.ActiveNodeNames = act.Settings.OwnerGroups;
            // Refreshes the drop-down text so it shows the newly checked groups.
            cboGroup.ShowText();
        }

        private void cboSelection_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Buttons without a ButtonKind tag, such as the drop-down arrow, are ignored here.
            if (!(e.Button.Tag is ButtonKind))
                return;

            switch ((ButtonKind) e.Button.Tag)
            {
                case ButtonKind.AddItem:
                    AddPlan();
                    break;
                case ButtonKind.DeleteItem:
                    if (Plan != null)
                    {
                        // Delete asks for confirmation first; answering anything but Yes returns
                        // before the list is reloaded, so nothing changes.
                        if (m_messageService.AskYesNoQuestion(string.Format(Properties.Resources.ctrlAddressPlan_DeletePlanQuestion, Plan.Name),
                                                              Properties.Resources.ctrlAddressPlan_DeletePlanCaption) != MessageServiceResult.Yes)
                            return;
                        Plan.Delete();
                        // After a delete Plan is null, so the reselect below clears the selection.
                        Plan = null;
                    }
                    break;
                case ButtonKind.EditItem:
                    EditCurrentPlan();
                    break;
                    
                // Unknown kinds return early, skipping the reload and reselect below.
                default:
                    return;
            }
            // Reloads the list so added, edited or deleted plans and their permission filtering
            // show up, then selects Plan again and reapplies its settings to the controls.
            UpdatePlanDatasource();
            cboSelection.EditValue = Plan;
            EnableControls(Plan);
        }

        private void cboDepartment_SelectedValueChanged(object sender, EventArgs e)
        {
            Department = cboDepartment.EditValue as ts_DataDienstplanArten;
        }

        /// <summary>
        /// Every plan change refreshes both control values and group box visibility, in that order.
        /// </summary>
        private void cboSelection_EditValueChanged(object sender, EventArgs e)
        {
            Plan = cboSelection.EditValue as ts_DataAddressPlan;
            EnableControls(Plan);
            CollapsGroupBoxes(Plan);
        }

        /// <summary>
        /// With a null plan nothing is changed, so the controls keep the previous plan's state.
        /// </summary>
        private void EnableControls(ts_DataAddressPlan addressPlan)
        {
            if (addressPlan != null)
            {
                var state = (addressPlan.FilterProductionteam == ts_DataAddressPlan.CastSelection.ProductionCastList)
                            || (addressPlan.FilterProductionteam == ts_DataAddressPlan.CastSelection.ProductionGuestList);

                cboProduction.Enabled = state;
                cboDepartment.Enabled = !state;

                if (state)
                {
                    LoadProductions();
                }

                SetContactCategorySettings(addressPlan);
                // Uses the Plan property rather than the parameter; both are the same plan when
                // called from the handlers here.
                ShowOwnerGroups(Plan);
                SetFilterGuests();
                SetFilterSex(addressPlan);

                // For production lists the three contract radio buttons are disabled as well.
                EnableSettings(!state);
            }
        }

        /// <summary>
        /// Joins the distinct modules of the named groups into one flag value, narrowed through
        /// byte; if the lookup returns null the result is the default module.
        /// </summary>
        private ts_Module GetModuls(List<string> ownerGroups)
        {
            IList<ts_DataGroup> groups = TreeViewHelper.GetGroupsByNames(ownerGroups);

            if (groups != null)
            {
                IEnumerable<Enum> moduls = groups.Select(a => a.Modul).Distinct().Select(n => (Enum) n);
                return (ts_Module)(byte)EnumExtensions.SetFlaggs(default(ts_Module), moduls);
            }

            return default(ts_Module);
        }

        private void SetFilterGuests()
        {
            FillContractTypesTree();
        }

        /// <summary>
        /// Any FilterSex value other than these three leaves the radio buttons as they were.
        /// </summary>
        private void SetFilterSex(ts_DataAddressPlan plan)
        {
            switch (plan.FilterSex)
            {
                case PersonFilter.Sex.Female:
                    rbFemale.Checked = true;
                    break;
                case PersonFilter.Sex.Male:
                    rbMale.Checked = true;
                    break;
                case PersonFilter.Sex.Both:
                    rbSexBoth.Checked = true;
                    break;
            }
        }

        private void SetContactCategorySettings(ts_DataAddressPlan plan)
        {
            ctrlContactCategoryTreeView1.ActiveNodeNames = plan.GetContactCategoryNodeNames();
        }

        /// <summary>
        /// Without a plan the caller gets an empty PersonFilter with default values.
        /// </summary>
        public PersonFilter GetPersonFilter()
        {
            ts_DataAddressPlan plan = Plan;
            var filter = new PersonFilter();

            if (plan != null)
            {
                filter.ContractTypes = dispoContractTypeTree1.SelectedContractTypes;
                filter.WithNoContract = dispoContractTypeTree1.WithGuestWithoutContract;

                // Alpha grouping leaves GroupingSort at its default.
                switch (plan.Grouping)
                {
                    case ts_DataAddressPlan.GroupingEnum.ByDepartment:
                        filter.GroupingSort = PersonFilter.SortBy.Departments;
                        break;
                    case ts_DataAddressPlan.GroupingEnum.BySeason:
                        filter.GroupingSort = PersonFilter.SortBy.AppearingsFrom;
                        break;
                    case ts_DataAddressPlan.GroupingEnum.ByCasts:
                        filter.GroupingSort = PersonFilter.SortBy.Casts;
                        break;
                    case ts_DataAddressPlan.GroupingEnum.Alpha:
                        break;
                }

                filter.Sort = plan.Settings.Sortings;
                // Permission groups come from the tree's checked nodes, so the user's changes in
                // cboGroup win over the plan's stored owner groups.
                filter.PermissionGroups = ts_DataGroup_C.GetGroupsByNames(m_ownerGroupTreeView.ActiveNodeNames);

                filter.Department = Department;
                filter.Period = extendedPeriodPickerVertical1.Manager.Period;

                filter.ActiveInactiveFilter = plan.ActiveInactivePersons;
                filter.FilterWithBirthDay = plan.FilterWithBirthday;
                // The three sex radio buttons share one container, so only one is checked and only
                // one of these assignments takes effect.
                if (rbFemale.Checked)
                    filter.FilterSex = PersonFilter.Sex.Female;
                if (rbMale.Checked)
                    filter.FilterSex = PersonFilter.Sex.Male;
                if (rbSexBoth.Checked)
                    filter.FilterSex = PersonFilter.Sex.Both;
                filter.ContactCategories = ctrlContactCategoryTreeView1.ContactCategorys;

            }

            return filter;
        }

        /// <summary>
        /// Reads plan.Settings at the end, so a plan must be selected before this is called.
        /// </summary>
        public PlanFilter GetPlanFilter()
        {
            ts_DataAddressPlan plan = Plan;
            var filter = new PlanFilter
                             {
                                 Plan = plan,
                                 Department = Department,
                                 Production = Production,
                                 ContractTypes = dispoContractTypeTree1.SelectedContractTypes == null
                                                     ? null
                                                     : dispoContractTypeTree1.SelectedContractTypes.ToList(),
                                 Owner = TreeViewHelper.GetGroupsByNames(m_ownerGroupTreeView.ActiveNodeNames)
                             };
            filter.Period = extendedPeriodPickerVertical1.Manager.Period;
            // A null season leaves the filter's Season at its default instead of overwriting it.
            if (Season != null)
            {
                filter.Season = Season;
            }
            filter.NoDoublePersonInContractList = plan.Settings.NoDoublePersonInContractList;
            return filter;
        }

        private void EnableSettings(bool enabled)
        {
            rbContractBoth.Enabled = enabled;
            rbEnsemble.Enabled = enabled;
            rbGuest.Enabled = enabled;
        }

        /// <summary>
        /// Production lists always hide the contract type box; for other plans the boxes follow the
        /// plan's settings, and with null settings visibility is left unchanged. General settings
        /// stay visible in both cases.
        /// </summary>
        private void CollapsGroupBoxes(ts_DataAddressPlan addressPlan)
        {
            if (addressPlan != null)
            {
                var state = (addressPlan.FilterProductionteam == ts_DataAddressPlan.CastSelection.ProductionCastList)
                            || (addressPlan.FilterProductionteam == ts_DataAddressPlan.CastSelection.ProductionGuestList);
                if (state)
                {
                    CollapsGroupBoxes(true, addressPlan.Settings.ShowGenderFilter, false,
                                      addressPlan.Settings.ShowContactTypeFilter);
                }
                else
                {
                    if (addressPlan.Settings != null)
                    {
                        CollapsGroupBoxes(true, addressPlan.Settings.ShowGenderFilter, addressPlan.Settings.ShowContractTypeFilter,
                                          addressPlan.Settings.ShowContactTypeFilter);
                    }
                }
                
                gbProduction.Visible = state;
            }
        }

        /// <summary>
        /// Despite the name this sets Visible, so hidden boxes vanish from the panel rather than
        /// collapse to their header.
        /// </summary>
        private void CollapsGroupBoxes(bool showGbGeneralSettings,
                                       bool showGbFilterSettingsSex,
                                       bool showGbFilterSettingsGuest,
                                       bool showGbFilterSettingsFunctions)
        {
            gbGeneralSettings.Visible = showGbGeneralSettings;
            gbFilterSettingsSex.Visible = showGbFilterSettingsSex;
            gbFilterSettingsGuest.Visible = showGbFilterSettingsGuest;
            gbFilterSettingsFunctions.Visible = showGbFilterSettingsFunctions;
        }

        /// <summary>
        /// The settings dialog edits the plan object directly; it is saved only on OK, and a failed
        /// save shows the returned message while the edited object stays selected.
        /// </summary>
        private void EditCurrentPlan()
        {
            if (Plan == null)
                return;
            var addressPlanSettingsFrm = new frmAddressPlanSettings
                                             {
                                                 Plan = Plan
                                             };
            if (addressPlanSettingsFrm.ShowDialog() != DialogResult.OK)
                return;
            string fehler;
            if (!Plan.Save(out fehler))
            {
                m_messageService.ShowWarning(fehler);
            }
        }

        /// <summary>
        /// On OK the wizard's plan becomes the current one; the caller then reloads the list and
        /// selects it.
        /// </summary>
        private void AddPlan()
        {
            var dlg = new NewAddressPlanWizard(new ts_DataAddressPlan_C(ts_evt.aktConnection,
                                                                        NoValue));
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Plan = dlg.Plan;
            }
        }

        /// <summary>
        /// Restores department, then plan, then season; setting the season last lets
        /// cboSeason_EditValueChanged see the restored plan and load productions for production
        /// lists.
        /// </summary>
        public void LoadUserSettings()
        {
            int value = ts_DataSetting_C.GetUserSetting(SettingsSection, DepartmentKey, NoValue);
            if (value != NoValue)
            {
                cboDepartment.EditValue = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.Department, value);
            }

            int planId = ts_DataSetting_C.GetUserSetting(SettingsSection, PlanKey, NoValue);
            if (planId != NoValue)
            {
                // A saved plan that is no longer in the filtered list, deleted or no longer
                // permitted, yields null and so clears the selection.
                cboSelection.EditValue =
                    ((List<ts_DataAddressPlan>) cboSelection.Properties.DataSource).FirstOrDefault(
                        n => n.AddressPlanId == planId);
            }

            int season = ts_DataSetting_C.GetUserSetting(SettingsSection, SeasonKey, NoValue);
            if (season != NoValue)
            {
                cboSeason.EditValue = ts_evt.BasicCache.GetDataByPK<ts_DataSpielzeit>(ts_BasicData.Season, season);
            }
        }

        /// <summary>
        /// A cleared department is stored as NoValue, while an empty season or plan writes nothing,
        /// so the previously saved id stays.
        /// </summary>
        public void SaveUserSettings()
        {
            if (cboDepartment.EditValue != null)
            {
                ts_DataSetting_C.SetUserSetting(SettingsSection, DepartmentKey, ((ts_DataDienstplanArten) cboDepartment.EditValue).DienstplanArtenID);
            }
            else
            {
                ts_DataSetting_C.SetUserSetting(SettingsSection, DepartmentKey, NoValue);
            }
            if (cboSeason.EditValue != null)
            {
                ts_DataSetting_C.SetUserSetting(SettingsSection, SeasonKey, ((ts_DataSpielzeit) cboSeason.EditValue).SpzNr);
            }
            if (cboSelection.EditValue != null)
            {
                ts_DataSetting_C.SetUserSetting(SettingsSection, PlanKey, ((ts_DataAddressPlan) cboSelection.EditValue).AddressPlanId);
            }
        }

        /// <summary>
        /// Checking owner groups rebuilds the contract type tree, but only when a plan is selected,
        /// because the tree is built from Plan.
        /// </summary>
        private void ownerGroupTreeView_TreeViewAfterCheck(object sender, EventArgs e)
        {
            if (Plan == null)
                return;
            FillContractTypesTree();
        }

        /// <summary>
        /// The tree is built for the modules of the plan's saved owner groups and then checked with
        /// the plan's stored contract type nodes; Plan must not be null here.
        /// </summary>
        private void FillContractTypesTree()
        {
            ts_Module modul = GetModuls(Plan.Settings.OwnerGroups);
            dispoContractTypeTree1.FillTree(modul, null, true);
            dispoContractTypeTree1.ActiveNodeNames = Plan.Settings.ContractTypeNodeNames;
        }

        private void cboProduction_EditValueChanged(object sender, EventArgs e)
        {
            Production = cboProduction.EditValue as ts_DataStueck;
        }
    }
}
