/*
 * Shows one person's absence status entries for a period in an editable grid and sums vacation
 * days taken against contract entitlement. Setting Person first saves the pending edit of the
 * previous person, then sets edit rights. Period and Contracts are assigned separately, and
 * LoadData must run after them to query the statuses, bind them and refresh the vacation label.
 * Grid columns are built once, on the first non-null binding. Before the selection leaves a
 * changed entry, overlaps are checked through the injected services, and the user may cancel the
 * move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NDat = Jalbeno.DataClasses.Personal;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework;
using System.Windows.Forms;
using Jalbeno.Core.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class ctrl_Absent : UserControl, IPersonAppointmentDetailView
    {
        private NDat.ts_DataPersonal m_person;
        private Zeitraum m_period;
        /// <summary>
        /// Filled by LoadData and bound to the grid; dg_AddingNew also uses it as the factory for
        /// new rows, so it relies on LoadData having run.
        /// </summary>
        private NDat.ts_DataPersStatus_C m_statusDAL;
        private readonly IPersStateService m_psService;
        private readonly IPersStatusViewService m_persStatusViewService;
        private readonly IMessageService m_messageService;
        /// <summary>
        /// Created once and put into the grid header strip by Init; LoadData only rewrites its
        /// text.
        /// </summary>
        private readonly ToolStripLabel m_txtVacationInfo = new ToolStripLabel("vacation") { AutoSize = true };
        /// <summary>
        /// Guards Init so the columns and the header label are added only on the first binding.
        /// </summary>
        private bool m_isInitialized;

        /// <summary> 
        /// Initializes a new instance of <see cref="ctrl_Absent"/>.
        /// </summary>
        public ctrl_Absent(IPersStatusViewService persStatusViewService, IMessageService messageService, IPersStateService persStateService)
        {
            InitializeComponent();
            m_messageService = messageService;
            m_persStatusViewService = persStatusViewService;
            m_psService = persStateService;
        }

        #region IPersonAppointmentDetailView
        public ts_DataPersonal Person
        {
            get { return m_person; }
            set
            {
                // The current row of the previous person is saved before switching; a failed save
                // only shows a warning, and the switch still goes ahead.
                string message;
                if (m_person != null && !Save(out message))
                    Jalbeno.Core.InversionOfControl.Dependency.Resolve<IMessageService>().ShowWarning(message);

                m_person = value;
                // Clearing the person leaves AllowEdit as the previous person set it.
                if (m_person == null)
                    return;

                // Editing needs both Update permission on status data and Update group right on
                // the person's owner group. Otherwise add, edit and delete are all turned off.
                AllowEdit = ts_DataPersStatus_C.GetPermission() == SQLRight.Update
                    && ts_evt.Security.User.RightInGroup(Person.BesitzerGruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo_MitarbeiterAddress) == GroupRight.Update;
            }
        }

        public IList<ts_DataPersContract> Contracts { get; set; }

        public Zeitraum Period { get { return m_period; } set { m_period = value; } }

        public ts_Module PreferredInModul
        {
            get
            {
                return ts_Module.DisplKon_Absence_List;
            }
        }

        public string Caption
        {
            get { return Resources.ctrl_Absent_Caption; }
        }

        public int Sort
        {
            get { return 0; }
        }

        public void LoadData()
        {

            // Returning early leaves the grid's previous data and the label text unchanged.
            if (Person == null || Period.Start < ts_DateTime.BaseDatePeriod.Start)
                return;

            // Users with only Read permission see nothing for contacts of the Reduced category.
            if (ts_DataPersStatus_C.GetPermission() == SQLRight.Read && m_person.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.Reduced)
                return;

            // OnlyPublic depends on enum order: every category from ReducedPublic upward limits
            // the query to public entries.
            var statusFilter = new PersStatusFilter
            {
                Period = m_period,
                Person = m_person,
                WithCanceled = true,
                OnlyPublic = m_person.ContactCategory.Adressart >= ts_DataContactCategory.ts_Adressart.ReducedPublic //e.g. for browser if user has no contact permission
            };

            // A new collection is built on each load; assigning it through AbsentList runs Init on
            // first use.
            m_statusDAL = new ts_DataPersStatus_C(ts_evt.aktConnection, statusFilter);
            AbsentList = m_statusDAL;


            // The summary is shown only when a season starts exactly at the period start and ends
            // at or after the period end; otherwise the label is cleared.
            ts_DataSpielzeit spielzeit = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeit).FirstOrDefault(n => n.Start == m_period.Start && n.Ende >= m_period.End);
            if (spielzeit != null)
            {
                // Only leave-type statuses whose time account uses the leave formula count as
                // taken. Canceled entries are loaded too (WithCanceled) for the grid, but are not
                // summed.
                var vacationDays = m_statusDAL.Where(n => !n.IsCanceled && n.StatusTyp.StatusArt == eStatusArt.Urlaub
                                                && n.StatusTyp.TimeAccount != null
                                                && n.StatusTyp.TimeAccount.Formula == TimeAccount.eBasicFormulas.Urlaub).Sum(n => n.Days);

                // Entitlement is the sum over all contracts. For contracts of 20 and 10 days with
                // 12 taken, the label gets 30, 12 and 18. With no contracts it gets 0, 12 and -12.
                int vacationDaysInYear = 0;
                if (Contracts != null)
                    vacationDaysInYear = Contracts.Sum(n => n.Urlaub);

                m_txtVacationInfo.Text = string.Format(Resources.ctrl_Absent_VacationInfo, vacationDaysInYear, vacationDays, vacationDaysInYear - vacationDays);
            }
            else
                m_txtVacationInfo.Text = string.Empty;
        }

        /// <summary>
        /// The getter assumes the data source is a list. The setter ignores null, so the previous
        /// binding stays.
        /// </summary>
        private ICollection<ts_DataPersStatus> AbsentList
        {
            get { return (IList<ts_DataPersStatus>)dg.DataSource; }
            set
            {
                if (value != null)
                {
                    if (!m_isInitialized)
                        Init();
                    dg.DataSource = value;
                }
            }
        }

        /// <summary>
        /// Turns on smart save and the cancel dialog, which the designer leaves off, and adds
        /// columns bound by property name to the status entries. Reason choices come from status
        /// types in the basic cache and cannot be left empty.
        /// </summary>
        private void Init()
        {
            dg.EnableSmartSave = true;
            dg.EnableDefaultCancelDialog = true;
            dg.DeleteQuestion = ctrl_Absent_SR.ctrl_Absent_DeleteQuestion;
            dg.Columns.Add(new LookupGridColumn("StatusTyp", ctrl_Absent_SR.Column_Reason_Caption, typeof(ts_DataStatusTyp), 100,
                new GridColumnLookupConfiguration
                {
                    DisplayMember = "Name",
                    ColumnNames = "Name",
                    ColumnWidths = "100", AllowNull = false, AutoComplete = true,
                    DataSource = ts_evt.BasicCache.GetData_C<ts_DataStatusTyp_C>(ts_BasicData.VerfuegbarkeitsTypen)
                }));
            dg.Columns.Add(new GridColumn("VonDatum", ctrl_Absent_SR.Column_StartDate_Caption, typeof(DateTime), 80) { Format = "d" });
            dg.Columns.Add(new GridColumn("VonZeit", ctrl_Absent_SR.Column_StartTime_Caption, typeof(DateTime?), 50) { Format = "t" });
            dg.Columns.Add(new GridColumn("BisDatum", ctrl_Absent_SR.Column_EndDate_Caption, typeof(DateTime), 80) { Format = "d" });
            dg.Columns.Add(new GridColumn("BisZeit", ctrl_Absent_SR.Column_EndTime_Caption, typeof(DateTime?), 50) { Format = "t" });
            dg.Columns.Add(new EnumGridColumn<ts_DataPersStatus.eStatusStatus>("StatusStatus", ctrl_Absent_SR.Column_State_Caption, 100));
            dg.Columns.Add(new GridColumn("Days", ctrl_Absent_SR.Column_NumDays_Caption, typeof(float)) { Width = 50 });
            dg.Columns.Add(new GridColumn("HasManualDayCount", ctrl_Absent_SR.Column_Manual_Caption, typeof(Boolean)) { Width = 50 });
            dg.Columns.Add(new GridColumn("DateOfRequest", Resources.ctrl_Absent_Column_DateOfRequest_Caption, typeof(DateTime?)) { Format = "d", Width = 180 });
            dg.Columns.Add(new GridColumn("Notizen", ctrl_Absent_SR.Column_Notes_Caption, typeof(String)));
            // Puts the vacation label into the grid header so LoadData's text shows above the
            // rows.
            dg.HeaderStrip.Items.Add(m_txtVacationInfo);
            dg.IsMenuVisible = true;
            m_isInitialized = true;
        }

        private bool AllowEdit
        {
            get
            {
                // Reads only AllowEditing; the setter keeps add, edit and delete in step.
                return dg.AllowEditing;
            }
            set
            {
                dg.AllowAddNew = value;
                dg.AllowEditing = value;
                dg.AllowDelete = value;
            }
        }

        public void Print()
        {
            // Uses m_person without a null check; the subtitle is the person's full name followed
            // by the period text.
            dg.Print(Resources.ctrl_Absent_PrintDialogCaption, Caption,
                Caption, m_person.Fullname + " " + m_period, Caption);
        }

        /// <summary>
        /// Saves only the grid's current row, not the whole collection. With no current row there
        /// is nothing to save, so it reports success with an empty message.
        /// </summary>
        public bool Save(out string message)
        {
            if (dg.Current == null)
            {
                message = string.Empty;
                return true;
            }

            // Commits any open cell edit into the object so the save sees it.
            dg.FinishEditing(false);
            return ((IDataClass)dg.Current).Save(out message);
        }
        #endregion

        #region Appointments

        void RemoveAppointment(string key)
        {
        }

        void SetAppointmentinCell(IList<IAppointment> item)
        {
        }

        private void dg_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Both dates default to today. IsDirty is reset so an untouched new row doesn't count
            // as changed and skips the overlap check.
            NDat.ts_DataPersStatus status = m_statusDAL.GetNew();
            status.Person = m_person;
            status.VonDatum = DateTime.Today;
            status.BisDatum = DateTime.Today;
            status.IsDirty = false;
            e.NewObject = status;
        }

        /// <summary>
        /// Runs before the grid moves to another row; only changed status entries are checked.
        /// </summary>
        private void dg_BeforeSelectedDataChange(object sender, CancelEventArgs e)
        {
            ts_DataPersStatus status = dg.Current as ts_DataPersStatus;
            if (status == null || !status.IsDirty)
                return;

            var checkObjects = m_psService.GetAppointmentOverlappingsCheckObjects(new[] {status});
            if (checkObjects.Count == 0) 
                return;
            
            // Cancelling in the overlap dialog keeps the selection on the changed row. A failed
            // result only warns, and the move goes ahead.
            var result = m_persStatusViewService.ShowPersStatusOperlaps(checkObjects);
            if (result.CanceledByUser)
            {
                e.Cancel = true;
                return;
            }
            if (!result.Success)
                m_messageService.ShowWarning(result.Message);
        }

        /// <summary>
        /// Builds a check-objects control for the given items, with the intersection error caption,
        /// text and button labels from resources.
        /// </summary>
        private static ctrlCheckObjects GetMessageControl(IList<ICheckObjects> a)
        {
            var c = new ctrlCheckObjects(a)
            {
                Caption = Resources.ctrl_Absent_IntersectionError_Caption,
                Text = Resources.ctrl_Absent_IntersectionError_Text,
                OKTextFormat = Resources.ctrl_Absent_IntersectionError_OkText,
                CancelText = Resources.ctrl_Absent_IntersectionError_CancelText
            };
            return c;
        }

        #region Events

        /// <summary>
        /// Handlers get the requested period and may set Appointment on the args; OnNewAppointment
        /// reads it back.
        /// </summary>
        public event EventHandler<GetNewEventArgs> GetNewAppointment;

        /// <summary>
        /// Does nothing without a subscriber. Otherwise it lets handlers edit the appointment, then
        /// replaces its cell entry by key and refreshes the grid.
        /// </summary>
        protected void OnEditAppointment(IAppointment app)
        {
            if (EditAppointment != null)
            {
                EditAppointment(this, new AppointmentEventArgs(app));
                RemoveAppointment(app.Key);
                SetAppointmentinCell(new List<IAppointment> { app });
                dg.Refresh();
            }
        }

        /// <summary>
        /// After handlers delete the appointment, it removes the entry by key and refreshes;
        /// without a subscriber nothing happens.
        /// </summary>
        protected void OnDeleteAppointment(IAppointment app)
        {
            if (DeleteAppointment != null)
            {
                DeleteAppointment(this, new AppointmentEventArgs(app));
                RemoveAppointment(app.Key);
                dg.Refresh();
            }
        }

        protected void OnNewAppointment(Zeitraum period)
        {
            if (GetNewAppointment != null)
            {
                var args = new GetNewEventArgs(period);
                GetNewAppointment(this, args);
                // Only appointments supplied by a handler are placed in cells, followed by a
                // refresh.
                if (args != null && args.Appointment != null)
                {
                    SetAppointmentinCell(args.Appointment);
                    dg.Refresh();
                }
            }
        }

        public event EventHandler<AppointmentEventArgs> EditAppointment;
        public event EventHandler<AppointmentEventArgs> DeleteAppointment;

        #endregion
        #endregion
        #region IPersonDetailView Member

        /// <summary>
        /// A new empty array is returned on each call, so the view adds no option or menu items.
        /// </summary>
        public ToolStripItem[] OptionItems
        {
            get { return new ToolStripItem[0]; }
        }

        public ToolStripItem[] MenueItems
        {
            get { return new ToolStripItem[0]; }
        }


        #endregion
    }
}
