/*
 * Shows a contract's roles in one grid and, for the selected role, its dates in a second grid,
 * with two note boxes bound to a contract detail object. When the contract changes,
 * OnBeforeContractChanging clears all data first. OnContractChanged then builds the grids, shows
 * only the add-date commands that fit the contract type, loads the roles and applies the user's
 * edit permission. Selecting a role fires SelectedDataChanged, which reloads the dates grid. A
 * changed date is saved when the user leaves its row, before the page saves and before it closes;
 * a failed save keeps the row, or cancels the close. Without permission, the maturity columns are
 * swapped for masked copies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.Kontakt.Contracts.Pages;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Contract;

namespace Jalbeno.Kontakt.Vertraege.Pages
{
    internal partial class RolesAndDatesPage : ContractDetailsPage
    {
        #region Fields

        /// <summary>
        /// Set to true by Initialize once the bindings and the role grid exist, so a later contract
        /// change does not add the text box bindings or role columns a second time.
        /// </summary>
        private bool m_initialized;
        private readonly IMessageService m_messageService;
        /// <summary>
        /// Enumerated only by CreateSplitMenu in the constructor; each command becomes one
        /// drop-down item under the add-date button.
        /// </summary>
        private readonly IEnumerable<ICreateContractDateCommand> m_commands;

        #endregion

        #region Constructors

        /// <summary>
        /// The services are stored before InitializeComponent, and the images are set after it,
        /// because the toolbar buttons exist only once InitializeComponent has run.
        /// </summary>
        public RolesAndDatesPage(IMessageService messageService, IEnumerable<ICreateContractDateCommand> commands)
        {
            m_messageService = messageService;
            m_commands = commands;

            InitializeComponent();

            tsbtnAddContractDate.Image = ImageResources.Add;
            tsbtnAddRole.Image = ImageResources.Add;
            tsbtnDeleteContractDate.Image = ImageResources.Delete;
            tsbtnDeleteRole.Image = ImageResources.Delete;
            tsbtnEditContractDate.Image = ImageResources.Edit;
            tsbtnSaveContractDate.Image = ImageResources.Save;
            tsbtnEditRole.Image = ImageResources.Edit;

            Jalbeno.Framework.Forms.Tools.SetJalbenoStyle(fgTermine);

            // Needs m_commands, so it must stay after the field assignments above.
            CreateSplitMenu();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each command's Caption becomes a menu item whose Tag holds the command itself;
        /// FilterCreateContractDateCommands and CommandItem_Click read the command back from that
        /// Tag. The list is cleared first so a repeated call does not add the items twice.
        /// </summary>
        private void CreateSplitMenu()
        {
            tsbtnAddContractDate.DropDownItems.Clear();
            ToolStripItem menuItem;

            foreach (ICreateContractDateCommand command in m_commands)
            {
                menuItem = tsbtnAddContractDate.DropDownItems.Add(command.Caption);

                menuItem.Tag = command;
                menuItem.Click += CommandItem_Click;
            }
        }

        /// <summary>
        /// Items are hidden, not removed, so the same menu serves every contract. An item stays
        /// visible only if its command lists the current contract's VArt among its
        /// SupportedContractTypes. The cast on Tag holds because CreateSplitMenu is the only place
        /// that adds items.
        /// </summary>
        private void FilterCreateContractDateCommands()
        {
            foreach (ToolStripItem menuItem in tsbtnAddContractDate.DropDownItems)
            {
                var command = (ICreateContractDateCommand) menuItem.Tag;
                menuItem.Visible = command.SupportedContractTypes.Any(c => c == Contract.ContractType.VArt);
            }
        }

        /// <summary>
        /// Does nothing while no role is selected. After the command runs, the dates are reloaded
        /// because the dates grid is bound to a list copied from role.ContractDates, so new dates
        /// would not show otherwise.
        /// </summary>
        private void CommandItem_Click(object sender, EventArgs e)
        {
            var rolle = dgContractRole.Current as ts_DataPersContractRolle;

            if (rolle != null)
            {
                var command = (ICreateContractDateCommand)((ToolStripItem)sender).Tag;
                command.Run(rolle);

                LoadDatesData(rolle);
            }
        }

        /// <summary>
        /// EndEdit and FinishEditing first push pending text box and grid edits into the bound
        /// objects, so IsDirty reflects them. Only the current date row is checked here; rows the
        /// user left earlier were already saved by fgTermine_BeforeRowColChange. If the save fails,
        /// the close is cancelled.
        /// </summary>
        public override void OnBeforeClosing(CancelEventArgs args)
        {
            bsContractDetail.EndEdit();
            fgTermine.FinishEditing();

            // A negative index means no data row is current, for example when the grid is empty or
            // no role is selected.
            int datenIdx = fgTermine.GetDataIndex();

            if (datenIdx >= 0)
            {
                var bsDatum = (ts_DataPersContractDate)bsTermine[datenIdx];

                if (bsDatum.IsDirty)
                {
                    args.Cancel = !SaveContractDate(bsDatum);
                }
            }
        }

        /// <summary>
        /// Same steps as OnBeforeClosing, but with no cancel argument here, so a failed save is
        /// only reported by the message in SaveContractDate.
        /// </summary>
        protected override void OnBeforeSaving()
        {
            bsContractDetail.EndEdit();
            fgTermine.FinishEditing();

            int datenIdx = fgTermine.GetDataIndex();

            if (datenIdx >= 0)
            {
                var bsDatum = (ts_DataPersContractDate)bsTermine[datenIdx];

                if (bsDatum.IsDirty)
                {
                    SaveContractDate(bsDatum);
                }
            }
        }

        protected override void OnBeforeContractChanging()
        {
            this.ResetData();
        }

        /// <summary>
        /// Clears the detail binding source, the role grid and the dates grid, so nothing of the
        /// previous contract stays bound while the next contract loads.
        /// </summary>
        private void ResetData()
        {
            bsContractDetail.Clear();
            dgContractRole.DataSource = null;
            bsTermine.DataSource = null;
        }

        /// <summary>
        /// Initialize must run first because it reads the contract type to choose the date columns.
        /// Editing needs both IsContractEditable and a user group in the contract area whose Gruppe
        /// equals the contract's ModulGruppe and whose OptionsFlag holds CanEdit. For example, with
        /// no matching group, contractGroup is null, so permitted is false: both grids become
        /// read-only, both toolbars are disabled, and the masked maturity columns replace the real
        /// ones.
        /// </summary>
        protected override void OnContractChanged()
        {
            this.Initialize();

            FilterCreateContractDateCommands();

            this.LoadRolesData();

            ts_DataUserGruppe contractGroup = ts_evt.Security.User.UserGroups.FirstOrDefault(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Verträge_Group
                                        && ug.Gruppe == m_contract.ModulGruppe);

            bool permitted = contractGroup != null && ((ContractDataPermissions)contractGroup.OptionsFlag).IsFlaggedWith(ContractDataPermissions.CanEdit);

            dgContractRole.AllowEditing = IsContractEditable && permitted;

            tsRoles.Enabled = IsContractEditable && permitted;

            fgTermine.AllowEditing = IsContractEditable && permitted;
            tsDates.Enabled = IsContractEditable && permitted;
            // Both date column sets create all six maturity columns named here, so these lookups
            // by name find a column for any contract type.
            fgTermine.Cols["MaturityAmount"].Visible = permitted;
            // Overrides the "C" format that InitializeTermineGrid2 gives this column, so the
            // amount shows as N2 for every contract type.
            fgTermine.Cols["MaturityAmount"].Format = "N2";
            fgTermine.Cols["#MaturityAmount#"].Visible = !permitted;
            fgTermine.Cols["MaturityCostType"].Visible = permitted;
            fgTermine.Cols["#MaturityCostType#"].Visible = !permitted;
            fgTermine.Cols["MaturityDescription"].Visible = permitted;
            fgTermine.Cols["#MaturityDescription#"].Visible = !permitted;

        }

        /// <summary>
        /// With no contract, both the role grid and the detail source are emptied.
        /// </summary>
        private void LoadRolesData()
        {
            if (Contract == null)
            {
                dgContractRole.DataSource = null;
                bsContractDetail.Clear();
                return;
            }

            // Roles with RolleId 0 are left out. Sorting is by Von and then Bis, latest first,
            // then by production title (empty when the role has no Role), then by role name. For
            // example, two roles with equal Von and Bis are ordered by the title of their
            // production.
            dgContractRole.DataSource =
                (from r in Contract.ContractRolle
                 where r.RolleId != 0
                 orderby r.Von descending, r.Bis descending, r.Role != null ? r.Role.Stueck.Title : string.Empty, r.Rolle
                 select r).ToList();

            // The note text boxes bound in InitializeBindings show Memo3 and Memo4 of the detail
            // object added here.
            bsContractDetail.Add(Contract.CreateContractDetail());
        }

        /// <summary>
        /// Column set for every contract type except Sonstige. Columns whose names are wrapped in
        /// '#' get their text from fgTermine_GetUnboundValue; the category, cover and to-do columns
        /// are read-only.
        /// </summary>
        private void InitializeTermineGrid()
        {
            fgTermine.AllowAddNew = false;
            fgTermine.AllowDelete = false;

            Column col = fgTermine.Cols.Add();
            col.Name = "#DATUM#";
            col.Caption = RolesAndDatesPage_SR.DateCaption;
            col.AllowEditing = false;
            col.TextAlign = TextAlignEnum.LeftCenter;

            col = fgTermine.Cols.Add();
            col.Name = "#CATEGORY#";
            col.Caption = RolesAndDatesPage_SR.CategoryCaption;
            col.DataType = typeof(string);
            col.AllowEditing = false;

            col = fgTermine.Cols.Add();
            col.Name = "#COVER#";
            col.Caption = RolesAndDatesPage_SR.CoverCaption;
            col.DataType = typeof(string);
            col.AllowEditing = false;
            col.Width = 50;

            col = fgTermine.Cols.Add();
            col.Name = "Note";
            col.Caption = RolesAndDatesPage_SR.NoteCaption;
            col.DataType = typeof(string);

            col = fgTermine.Cols.Add();
            col.Name = "IsCanceled";
            col.Caption = RolesAndDatesPage_SR.IsCanceledCaption;
            col.DataType = typeof(bool);
            col.AllowEditing = true;

            col = fgTermine.Cols.Add();
            col.Name = "StatusId";
            col.Caption = RolesAndDatesPage_SR.StatusCaption;
            col.DataType = typeof(int);
            col.Format = "S";

            // The integer status id is shown through a map from CDStatusId to the cached status
            // entries.
            col.DataMap = ts_evt.BasicCache.GetData_C<ts_DataPersContractDateStatus_C>(ts_BasicData.ContractDateStatus)
                                        .ToDictionary(d => d.CDStatusId);


            col = fgTermine.Cols.Add();
            col.Name = "#STATUS#";
            col.Caption = RolesAndDatesPage_SR.ToDoCaption;
            col.DataType = typeof(string);
            col.AllowEditing = false;

            col = fgTermine.Cols.Add();
            col.Name = "IsMaturityDate";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_IsMaturityDate;
            col.DataType = typeof(bool);

            col = fgTermine.Cols.Add();
            col.Name = "MaturityDescription";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityDescription;
            col.DataType = typeof(string);

            col = fgTermine.Cols.Add();
            col.Name = "#MaturityDescription#";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityDescription;
            col.DataType = typeof(string);

            col = fgTermine.Cols.Add();
            col.Name = "MaturityAmount";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityAmount;
            col.DataType = typeof(double);
            col.Format = "N2";

            col = fgTermine.Cols.Add();
            col.Name = "#MaturityAmount#";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityAmount;
            col.DataType = typeof(string);
            // Hidden here, but OnContractChanged sets the visibility of this column again from the
            // permission.
            col.Visible = false;

            col = fgTermine.Cols.Add();
            col.Name = "MaturityCostType";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityCostType;
            col.DataType = typeof(MaturityCostType);
            col.DataMap = ts_Tools.EnumToDictionary<MaturityCostType>();

            col = fgTermine.Cols.Add();
            col.Name = "#MaturityCostType#";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityCostType;
            col.DataType = typeof(string);

            col = fgTermine.Cols.Add();
            col.Name = "IsCostingDate";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_IsCostingDate;
            col.DataType = typeof(bool);

            col = fgTermine.Cols.Add();
            col.Name = "LookupId";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_LookupId;
            col.DataType = typeof(string);
        }

        /// <summary>
        /// Set for Sonstige contracts. It adds ActivityType, and Initialize uses that column to
        /// recognise this set. It has no category, cover, cancel, status or to-do columns, and it
        /// formats the amount as "C".
        /// </summary>
        private void InitializeTermineGrid2()
        {
            fgTermine.AllowAddNew = false;
            fgTermine.AllowDelete = false;

            Column col = fgTermine.Cols.Add();
            col.Name = "#DATUM#";
            col.Caption = RolesAndDatesPage_SR.DateCaption;
            col.AllowEditing = false;
            col.TextAlign = TextAlignEnum.LeftCenter;

            col = fgTermine.Cols.Add();
            col.Name = "ActivityType";
            col.Caption = "Typ";
            col.DataType = typeof(ts_DataAuffTyp);
            col.AllowEditing = false;

            col = fgTermine.Cols.Add();
            col.Name = "Note";
            col.Caption = RolesAndDatesPage_SR.NoteCaption;
            col.DataType = typeof(string);

            col = fgTermine.Cols.Add();
            col.Name = "IsMaturityDate";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_IsMaturityDate;
            col.DataType = typeof(bool);

            col = fgTermine.Cols.Add();
            col.Name = "MaturityDescription";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityDescription;
            col.DataType = typeof(string);

            col = fgTermine.Cols.Add();
            col.Name = "#MaturityDescription#";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityDescription;
            col.DataType = typeof(string);

            col = fgTermine.Cols.Add();
            col.Name = "MaturityAmount";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityAmount;
            col.DataType = typeof(double);
            col.Format = "C";

            col = fgTermine.Cols.Add();
            col.Name = "#MaturityAmount#";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityAmount;
            col.DataType = typeof(string);

            col = fgTermine.Cols.Add();
            col.Name = "MaturityCostType";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityCostType;
            col.DataType = typeof(MaturityCostType);
            col.DataMap = ts_Tools.EnumToDictionary<MaturityCostType>();

            col = fgTermine.Cols.Add();
            col.Name = "#MaturityCostType#";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_MaturityCostType;
            col.DataType = typeof(string);

            col = fgTermine.Cols.Add();
            col.Name = "IsCostingDate";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_IsCostingDate;
            col.DataType = typeof(bool);

            col = fgTermine.Cols.Add();
            col.Name = "LookupId";
            col.Caption = Resources.RolesAndDatesPage_DatesGridColumnCaption_LookupId;
            col.DataType = typeof(string);
        }

        /// <summary>
        /// A season name is used only when both Von and Bis are set and a season matches that exact
        /// period. Otherwise the range is pretty-printed, which also covers roles with an open end.
        /// Anything that is not a role yields an empty string.
        /// </summary>
        private object GetPeriodName([CanBeNull] object data)
        {
            ts_DataPersContractRolle rolle = data as ts_DataPersContractRolle;

            if (rolle != null)
            {
                if (rolle.Von != null && rolle.Bis != null)
                {
                    ts_DataSpielzeit spielzeit = ts_DataSpielzeit_C.GetExactSeason(new Zeitraum(rolle.Von.Value, rolle.Bis.Value));
                    if (spielzeit != null)
                    {
                        return spielzeit.Name;
                    }
                }

                return Zeitraum.PrettyPrint(rolle.Von, rolle.Bis, false);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gives an empty string when the role has no Role, so roles without a production show a
        /// blank cell.
        /// </summary>
        private object GetProductiondName([CanBeNull] object data)
        {
            ts_DataPersContractRolle rolle = data as ts_DataPersContractRolle;

            if (rolle != null && rolle.Role != null)
            {
                return rolle.Role.Stueck.Title;
            }

            return string.Empty;
        }

        /// <summary>
        /// Also serves as the click handler of the period column. The dialog opens only while the
        /// roles toolbar is enabled, which OnContractChanged allows only for an editable contract
        /// and a permitted user.
        /// </summary>
        private void OpenContractRoleDialog(object data)
        {
            var rolle = data as ts_DataPersContractRolle;
            
            if (rolle == null || !tsRoles.Enabled) return;
            

            var f = new frmContractRole(rolle);
            f.ShowDialog();
        }

        /// <summary>
        /// Runs only once per page, through Initialize. These settings replace the designer values,
        /// for example EnableSmartSave and HighLightRowAlways. AllowEditing is set again from the
        /// permission in OnContractChanged.
        /// </summary>
        private void InitialzeRoleGrid()
        {
            dgContractRole.Columns.Add(new UnboundGridColumn("##ZEITRAUM##", RolesAndDatesPage_SR.PeriodCaption, typeof(string), GetPeriodName)
            {
                Width = 120,
                OnClick = OpenContractRoleDialog
            });
            dgContractRole.Columns.Add(new UnboundGridColumn("##WERK##", RolesAndDatesPage_SR.ProductionCaption, typeof(string), GetProductiondName)
            {
                Width = 120
            });

            dgContractRole.Columns.Add(new GridColumn("Rolle", RolesAndDatesPage_SR.RoleCaption, typeof(string))
            {
                Width = 120
            });
          

            dgContractRole.AllowAddNew = false;
            dgContractRole.AllowEditing = true;
            dgContractRole.EnableSmartSave = true;
            dgContractRole.AllowDelete = false;
            dgContractRole.ExtendLastColumn = true;
            dgContractRole.HighLightRowAlways = true;
        }

        /// <summary>
        /// Called only for unbound cells. The row's DataSource is the date object bound to that
        /// row.
        /// </summary>
        private void fgTermine_GetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            Column col = fgTermine.Cols[e.Col];
            var datum = (ts_DataPersContractDate)fgTermine.Rows[e.Row].DataSource;

            switch (col.Name)
            {
                case "#DATUM#":
                    bool considerStartTime = ts_evt.ShowStartTimeForContractDates;
                    // A global setting decides whether the start time appears in the printed
                    // period.
                    e.Value = Zeitraum.PrettyPrint(datum.Start, datum.End, true, considerStartTime);
                    break;
                case "#WERK#":
                    e.Value = datum.Role.Stueck.Title;
                    break;
                case "#STATUS#":
                    // The to-do text is built from up to three parts: a confirmed marker, the
                    // to-do status joined with the AndCode text, and the start date of a
                    // replacement date labelled as an alternate appointment.
                    bool considerStartTime1 = ts_evt.ConsiderStartTimeOfContractDatesOnToDoChecking;
                    string status;

                    datum.GetDataStatusToDo(out status, considerStartTime1);

                    string bestätigung = datum.Status.StatusTyp == ts_DataPersContractDateStatus.CDStatusTyp.Confirmed ? frmContractConfirmation_SR.Confirm : string.Empty;
                    bestätigung = bestätigung.Add(status, " " + frmContractConfirmation_SR.AndCode + " ");
                    bestätigung = bestätigung.Add(datum.ReplacementContractDate != null && datum.ReplacementContractDate.Start.HasValue ? datum.ReplacementContractDate.Start.Value.ToShortDateString() : string.Empty, frmContractConfirmation_SR.AlternateAppointment);
                    e.Value = bestätigung;
                    break;
                case "#REPLACEMENT#":
                    break;
                case "#CATEGORY#":
                    // Only activity or cast dates get a category, rehearsal or performance; all
                    // other dates show an empty cell.
                    if (datum.IsActivityDate || datum.IsCastDate)
                    {
                        e.Value = datum.IsRehearsal ?
                            RolesAndDatesPage_SR.RehearsalText :
                            RolesAndDatesPage_SR.PerformanceShortText;
                    }
                    else
                    {
                        e.Value = string.Empty;
                    }
                    break;
                case "#COVER#":
                    e.Value = datum.IsCover ? RolesAndDatesPage_SR.CoverCaption : string.Empty;
                    break;
                // sensible Felder
                case "#MaturityCostType#":
                case "#MaturityAmount#":
                case "#MaturityDescription#":
                    // The masked columns always show asterisks. They are visible only to users
                    // without edit permission, so the real maturity values are never displayed to
                    // them.
                    e.Value = "********";
                    break;
            }
        }


        /// <summary>
        /// A null role empties the grid. Dates are sorted by Start and then End. The grid gets a
        /// new list, so later changes to role.ContractDates appear only after this method is called
        /// again.
        /// </summary>
        private void LoadDatesData(ts_DataPersContractRolle role)
        {
            if (role == null)
            {
                bsTermine.DataSource = null;
                return;
            }

            bsTermine.DataSource = role.ContractDates
                                       .OrderBy(d => d.Start)
                                       .ThenBy(d => d.End)
                                       .ToList();
        }

        /// <summary>
        /// Only simple dates open the edit dialog; for any other date the click does nothing. On OK
        /// the role's dates are reloaded to show the edited values.
        /// </summary>
        private void btnEditContractDate_Click(object sender, EventArgs e)
        {
            int datenIdx = fgTermine.GetDataIndex();
            if (datenIdx < 0) return;

            var datum = (ts_DataPersContractDate)bsTermine[datenIdx];
            if (!datum.IsSimpleDate) return;

            var form = new AddContractDateDialog(datum.ContractRole)
            {
                ContractDate = datum
            };

            var result = form.ShowDialog();
            if (result != DialogResult.OK) return;

            LoadDatesData(datum.ContractRole);
        }

        /// <summary>
        /// Manual save of the current date; a failure is reported by SaveContractDate.
        /// </summary>
        private void tsbtnSaveContractDate_Click(object sender, EventArgs e)
        {
            int datenIdx = fgTermine.GetDataIndex();
            if (datenIdx >= 0)
            {
                var bsDatum = (ts_DataPersContractDate)bsTermine[datenIdx];
                SaveContractDate(bsDatum);
            }
        }

        /// <summary>
        /// A date that already has confirmations is not deleted; the user gets a message instead.
        /// </summary>
        private void btnDeleteContractDate_Click(object sender, EventArgs e)
        {
            int datenIdx = fgTermine.GetDataIndex();

            if (datenIdx >= 0)
            {
                var datum = (ts_DataPersContractDate)bsTermine[datenIdx];

                if (ContractDatesBL.GetConfirmationsForContractDate(datum).Count > 0)
                {
                    m_messageService.ShowInformation(RolesAndDatesPage_SR.AppointmentalreadyConfirmedMessage);
                    return;
                }

                try
                {
                    // The date is removed both from the role's collection and from the grid's
                    // list, because that list is a separate copy made in LoadDatesData.
                    // ResetBindings then redraws the grid.
                    datum.ContractRole.ContractDates.Remove(datum);
                    bsTermine.RemoveAt(datenIdx);

                    bsTermine.ResetBindings(false);
                }
                catch (Exception ex)
                {
                    m_messageService.ShowError(RolesAndDatesPage_SR.DeleteAppointmentFailedMessage, ex);
                }
            }
        }

        /// <summary>
        /// On OK, the contract's role collection is refreshed before the grid is rebuilt, so the
        /// new role appears.
        /// </summary>
        private void btnAddRole_Click(object sender, EventArgs e)
        {
            var form = new frmContractRole(Contract);

            if (form.ShowDialog() == DialogResult.OK)
            {
                Contract.RefreshContractRolle();
                LoadRolesData();
            }
        }

        private void btnEditRole_Click(object sender, EventArgs e)
        {
            var currentRolle = dgContractRole.Current as ts_DataPersContractRolle;
            OpenContractRoleDialog(currentRolle);
        }

        /// <summary>
        /// A role that still has dates cannot be deleted; the user gets a warning instead.
        /// </summary>
        private void btnDeleteRole_Click(object sender, EventArgs e)
        {
            var rolle = dgContractRole.Current as ts_DataPersContractRolle;
            if (rolle == null) return;

            if (rolle.ContractDates.Count > 0)
            {
                m_messageService.ShowWarning(RolesAndDatesPage_SR.CanNotDeleteRoleWarningMessage);
                return;
            }

            dgContractRole.DeleteCurrent();
        }

        #endregion

        #region Properties

        public override string Caption
        {
            get { return RolesAndDatesPage_SR.PageCaption; }
        }

        /// <summary>
        /// Returns the page itself, so the host embeds this control directly.
        /// </summary>
        public override UserControl PageControl
        {
            get { return this; }
        }

        #endregion

        #region Private methods

        private void Initialize()
        {
            // Bindings and the role grid are built once per page instance. The date grid is built
            // for the contract's type, and anew when a contract of the other column set follows.
            if (!m_initialized)
            {
                this.InitializeBindings();
                this.InitialzeRoleGrid();

                m_initialized = true;
            }

            // For example, if the previous contract was Sonstige, ActivityType exists (true), and
            // a new non-Sonstige contract gives false. The values differ, so the columns are
            // rebuilt with InitializeTermineGrid. If the date column is missing, this is the first
            // build.
            bool isSonstige = Contract.ContractType.VArt == ts_DataPersContractType.ts_VArt.Sonstige;
            if (!fgTermine.Cols.Contains("#DATUM#") || fgTermine.Cols.Contains("ActivityType") != isSonstige)
            {
                // The columns built for the other set, from the date column on, are dropped first.
                if (fgTermine.Cols.Contains("#DATUM#"))
                    fgTermine.Cols.Count = fgTermine.Cols["#DATUM#"].Index;

                if (isSonstige)
                {
                    InitializeTermineGrid2();

                    // Postponing is offered only for non-Sonstige contracts.
                    tsbtnContractDatePostpone.Visible = false;
                }
                else
                {
                    InitializeTermineGrid();
                    tsbtnContractDatePostpone.Visible = true;
                }
            }
        }

        /// <summary>
        /// The source is given the detail type so the bindings can be created before any detail
        /// object exists; LoadRolesData adds the object later. The boxes are enabled only while the
        /// page's IsContractEditable is true. This must run only once, because WinForms rejects a
        /// second binding to the same control property.
        /// </summary>
        private void InitializeBindings()
        {
            //Vertragsnachtrag
            bsContractDetail.DataSource = typeof(ts_DataPersContractDetail);

            txtPerformanceNotes.DataBindings.Add("Text", bsContractDetail, "Memo4");
            txtRehearsalNotes.DataBindings.Add("Text", bsContractDetail, "Memo3");
            

            txtPerformanceNotes.DataBindings.Add("Enabled", this, "IsContractEditable");
            txtRehearsalNotes.DataBindings.Add("Enabled", this, "IsContractEditable");
            
        }

        /// <summary>
        /// Returns true only if Save succeeds. A reported error or an exception shows a message and
        /// returns false, which callers use to cancel the row change or the close.
        /// </summary>
        private bool SaveContractDate(ts_DataPersContractDate contractDate)
        {
            try
            {
                string error;

                if (contractDate.Save(out error))
                {
                    return true;
                }

                m_messageService.ShowError(string.Format(RolesAndDatesPage_SR.SaveFailMessage, error));
            }
            catch (Exception ex)
            {
                m_messageService.ShowError(RolesAndDatesPage_SR.SaveFailUnhandledExceptionMessage, ex);
            }

            return false;
        }

        private void btnContractDatePostpone_Click(object sender, EventArgs e)
        {
            int datenIdx = fgTermine.GetDataIndex();

            if (datenIdx >= 0)
            {
                var datum = (ts_DataPersContractDate)bsTermine[datenIdx];
                PostponeContractDate(datum);
            }
        }

        /// <summary>
        /// A date that is both cancelled and confirmed cannot be moved, and a date that already has
        /// a replacement only gets a warning showing the replacement's date. If the to-do status is
        /// Okay, the date is postponed at once, using its own cast. In every other case the user
        /// picks one cast in a dialog, and the first selected cast is used.
        /// </summary>
        private void PostponeContractDate(ts_DataPersContractDate date)
        {
            bool considerStartTime;

            considerStartTime = ts_evt.ConsiderStartTimeOfContractDatesOnToDoChecking;

            if (date.IsCanceled && date.IsConfirmed)
            {
                m_messageService.ShowError(RolesAndDatesPage_SR.CanNotMoveTerminatedAppointmentMessage);
                return;
            }
            else if (date.HasReplacement)
            {
                m_messageService.ShowWarning(string.Format(RolesAndDatesPage_SR.AppointmentAlreadyMovedToMessage, date.ReplacementContractDate.Start.Value.Date));
                return;
            }
            else
            {
                string status;

                if (date.GetDataStatusToDo(out status, considerStartTime) == ts_DataPersContractDate.DataStatus.Okay)
                {
                    ContractDatesBL.PostponeContractDate(date, date.Cast);

                    LoadDatesData(date.ContractRole);
                    return;
                }
            }

            var form = new frmSelectCast(date.ContractRole)
            {
                Text = RolesAndDatesPage_SR.SelectCastDialogTitleMove,
                Description = RolesAndDatesPage_SR.SelectCastDialogDescriptionMove,
                MultiSelect = false,
                FilterCastWithContractDate = true
            };

            if (DialogResult.OK == form.ShowDialog())
            {
                if (form.SelectedCast.Length > 0)
                {
                    ContractDatesBL.PostponeContractDate(date, form.SelectedCast[0]);

                    LoadDatesData(date.ContractRole);
                }
            }
        }

        /// <summary>
        /// Moving within the same row, such as changing column, is ignored. When the user leaves a
        /// changed row, it is saved first; a failed save cancels the move, so the user stays on the
        /// row that has the error.
        /// </summary>
        private void fgTermine_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            if (e.OldRange.TopRow == e.NewRange.TopRow)
            {
                return;
            }

            int datenIdx = fgTermine.GetDataIndex(e.OldRange.TopRow);
            if (datenIdx < 0) return;

            var bsDatum = (ts_DataPersContractDate)bsTermine[datenIdx];

            if (bsDatum.IsDirty)
            {
                e.Cancel = !SaveContractDate(bsDatum);
            }

        }

        /// <summary>
        /// Only Escape is handled, and only for a new or changed date. If the user answers yes, a
        /// changed date gets its changes rejected, and ResetItem redraws that one row from the
        /// restored object.
        /// </summary>
        private void fgTermine_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
            {
                return;
            }

            int datenIdx = fgTermine.GetDataIndex();
            if (datenIdx < 0) return;

            var datum = (ts_DataPersContractDate)bsTermine[datenIdx];
            if (!datum.IsNew && !datum.IsDirty) return;

            var result = m_messageService.AskYesNoQuestion(RolesAndDatesPage_SR.RejectChangesQuestion);
            if (result == MessageServiceResult.Yes)
            {
                if (datum.IsDirty)
                {
                    datum.RejectChanges();
                    bsTermine.ResetItem(datenIdx);
                }
            }
        }

        /// <summary>
        /// An empty entry is put at the top of the list so the user can clear the box. A null
        /// result leaves the current text as it is.
        /// </summary>
        private void txtPerformanceNotes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            IList<string> notes = ts_DataPersContractDetail_C.GetUsedPerformanceNotes();
            notes.Insert(0, string.Empty);

            var result = frmSelectNote.Show(notes);
            if (result != null)
            {
                txtPerformanceNotes.Text = result;
            }
        }

        private void txtRehearsalNotes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            IList<string> notes = ts_DataPersContractDetail_C.GetUsedRehearsalNotes();
            notes.Insert(0, string.Empty);

            var result = frmSelectNote.Show(notes);
            if (result != null)
            {
                txtRehearsalNotes.Text = result;
            }
        }

        #endregion

        /// <summary>
        /// When no role is current, the cast gives null and the dates grid is emptied.
        /// </summary>
        private void dgContractRole_SelectedDataChanged(object sender, EventArgs e)
        {
            LoadDatesData(dgContractRole.Current as ts_DataPersContractRolle);
        }
    }
}
