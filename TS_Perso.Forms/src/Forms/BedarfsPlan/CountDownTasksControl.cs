/*
 * Shows the tasks of one count-down in the upper grid and, for the selected task, the employees
 * assigned to it in the lower grid. Setting CountDown binds the task grid to its Aufgaben and sets
 * edit rights from the user's group permissions. Each change of the selected task rebinds the
 * employee grid through UpdateEmployees, and pending employee edits are saved or rolled back
 * before the selection moves. Grid columns are built on Load, and column layouts are stored per
 * caller-given section through the settings service. A context menu copies a task to the clipboard
 * and pastes it back as a new task, and SaveData flushes both grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Perso.BedarfsPlan;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    public partial class CountDownTasksControl : UserControl
    {
        /// <summary>
        /// Keys and section prefix for the stored column layouts; the section passed to
        /// Load/SaveColumnSettings is appended to the prefix, so "Plan" gives the section
        /// "CountDownTasksPlan", holding one entry per grid under these two keys.
        /// </summary>
        private const string EmployeesColumnSettingsKey = "Employees";
        private const string TasksColumnSettingsKey = "Tasks";
        private const string CountDownTasksColumnSettingsSectionPrefix = "CountDownTasks";

        /// <summary>
        /// Backing field for CountDown; null means no count-down is shown and the task grid is
        /// unbound and locked.
        /// </summary>
        private ts_DataCountDown m_countDown;

        /// <summary>
        /// Resolved in the constructor only outside design mode, so in the designer both stay null.
        /// </summary>
        private readonly IMessageService m_messageService;
        private readonly ISettingsService m_settingsService;

        public CountDownTasksControl()
        {
            InitializeComponent();
            // Runs before the design-mode check, so the context menu is attached in the designer
            // as well.
            this.dcgCountDownTasks.DataContextMenu = this.ctxJobActions;

            // In design mode the constructor stops here: no services are resolved and the editor
            // and selection handlers are not attached.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            this.m_messageService = Dependency.Resolve<IMessageService>();
            this.m_settingsService = Dependency.Resolve<ISettingsService>();

            this.dcgEmployees.Grid.SetupEditor += EmployeesGridOnSetupEditor;
            this.dcgCountDownTasks.BeforeSelectedDataChange += this.CountDownTasksOnBeforeSelectedDataChange;
        }

        /// <summary>
        /// Runs before the task grid moves its current row, while the employee grid still shows the
        /// old task's employees; their pending edits are saved or discarded before UpdateEmployees
        /// rebinds the grid. The selection change itself is never cancelled here, even when saving
        /// fails.
        /// </summary>
        private void CountDownTasksOnBeforeSelectedDataChange(object sender, CancelEventArgs e)
        {
            SaveChangesOrRejectChangesOnFail(this.dcgEmployees);
        }

        /// <summary>
        /// Tries to persist the grid's pending edits; if that fails the edit is cancelled, so the
        /// changes are dropped rather than kept. The caller is not told which of the two happened.
        /// </summary>
        private static void SaveChangesOrRejectChangesOnFail(ctrlDataClassGrid grid)
        {
            if (!grid.TrySaveUnsavedData())
            {
                grid.CancelEdit();
            }
        }

        /// <summary>
        /// When the employee grid opens a combo box editor with nothing selected, the first entry
        /// is preselected, so a lookup cell starts with a value. Non-combo editors and empty lists
        /// are left as they are.
        /// </summary>
        private static void EmployeesGridOnSetupEditor(object sender, RowColEventArgs e)
        {
            var fg = (C1FlexGrid)sender;

            var combo = fg.Editor as ComboBox;
            if (combo == null)
            {
                return;
            }

            if (combo.SelectedItem == null && combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds the employee grid with a person lookup, a qualification lookup and a memo column.
        /// Editing starts off here; UpdateEmployees turns it on per task, and adding rows also
        /// needs a data group in BedarfsManager.
        /// </summary>
        private static void InitEmployeesGrid(ctrlDataClassGrid grid)
        {
            grid.EnableCursor = true;

            // Sicherstellen, dass Gruppe gesetzt ist
            grid.AllowAddNew = BedarfsManager.DataGroup != null;

            grid.ExtendLastColumn = true;
            grid.IsMenuVisible = true;
            // Inserted at index 0 so the label is the first item in the header strip.
            grid.HeaderStrip.Items.Insert(0, new ToolStripLabel(Resources.CountDownTaskControl_QualificationHeader));
            grid.EnableSmartSave = true;
            grid.AllowEditing = false;

            // Binds the Person property; the lookup lists only active employees of the personnel
            // module, shows Suchname and Vorname at 100 each and displays Suchname in the cell.
            grid.Columns.Add(new LookupGridColumn("Person", Resources.CountDownTaskControl_EmployeeHeader,
                typeof (ts_DataPersonal), 100,
                new GridColumnLookupConfiguration
                    {
                        DataSource =
                            new ts_DataPersonal_C(ts_evt.aktConnection,
                                new PersonFilter
                                    {
                                        Modul = ts_Module.Personal,
                                        ActiveInactiveFilter = FilterActiveInactivePersons.AktiveMitarbeiter
                                    }),
                        ColumnNames = "Suchname, Vorname",
                        ColumnWidths = "100,100",
                        DisplayMember = "Suchname",
                    }));

            // ToList fixes the filtered set of RepArt entries visible in the personnel module at
            // the time the grid is built.
            grid.Columns.Add(new LookupGridColumn("RepArt", Resources.CountDownTaskControl_Qualification,
                typeof (ts_DataRepArt), 100,
                new GridColumnLookupConfiguration
                    {
                        DataSource = ts_evt.BasicCache.GetData_C<ts_DataRepArt_C>(ts_BasicData.ts_RepArt)
                            .Where(n => n.ShowInModul.HasFlag(ts_Module.Personal))
                            .ToList(),
                        ColumnNames = "Bez",
                        DisplayMember = "Bez",
                    }));

            grid.Columns.Add(new GridColumn("Memo", Resources.CountDownTaskControl_MemoHeader, typeof (string)));
        }

        /// <summary>
        /// Builds the task grid columns. Editing is switched off first and then set at the end from
        /// AllowEditTasks; OnCountDownChanged sets the same three flags again whenever a count-down
        /// is assigned or cleared.
        /// </summary>
        private static void InitTaskGrid(ctrlDataClassGrid grid)
        {
            grid.EnableCursor = true;
            grid.IsMenuVisible = true;
            grid.HeaderStrip.Items.Insert(0, new ToolStripLabel(Resources.CountDownTaskControl_TasksHeader));
            grid.ExtendLastColumn = true;
            grid.EnableSmartSave = true;
            grid.AllowEditing = false;

            grid.Columns.Add(new GridColumn("Rolle", Resources.CountDownTaskControl_TaskHeader, typeof (string)));
            grid.Columns.Add(new GridColumn("Pos", Resources.CountDownTaskControl_PositionHeader, typeof (int), 10));
            // Offers work groups that have no module or are flagged with Dispo; AllowNull is
            // false, so a task cannot be left without a work group.
            grid.Columns.Add(new LookupGridColumn("ABGruppe", Resources.CountDownTaskControl_WorkGroupHeader,
                                                  typeof (ts_DataABGruppe), 100,
                                                  new GridColumnLookupConfiguration
                                                      {
                                                          DataSource =
                                                              ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(
                                                                  ts_BasicData.ts_ABGruppe)
                                                                    .Where(n => 
                                                                        n.Module == ts_Module.None || n.Module.IsFlaggedWith(ts_Module.Dispo))
                                                                    .ToList(),
                                                          DisplayMember = "Bezeichnung",
                                                          ColumnNames = "Bezeichnung",
                                                          ColumnWidths = "100",
                                                          AllowNull = false,
                                                          AutoComplete = true,
                                                      }));
            grid.Columns.Add(new GridColumn("Anzahl", Resources.CountDownTaskControl_CountHeader, typeof (int)));

            // The start offset is shown with the opposite sign to the stored value: the getter
            // negates StartOffset and the setter negates the entered value. For example, a stored
            // -2 shows as 2, and typing 1.5 stores -1.5. Being unbound, it uses a placeholder
            // column name.
            grid.Columns.Add(new UnboundGridColumn("##StartOffset##", Resources.CountDownTaskControl_StartOffsetHeader, typeof (float),
                                                   data => ((ts_DataBesetzungStd) data).StartOffset*-1,
                                                   (data, value) =>
                                                   ((ts_DataBesetzungStd) data).StartOffset= Convert.ToSingle(value)*-1));


            // Bound directly, so the end offset is shown with its stored sign, unlike the start
            // offset.
            grid.Columns.Add(new GridColumn("EndOffset", Resources.CountDownTaskControl_EndOffsetHeader, typeof (float)));
            
            grid.Columns.Add(new GridColumn("Exklusiv", Resources.CountDownTaskControl_ExclusiveHeader, typeof (bool)));
            grid.Columns.Add(new GridColumn("IsInactive", Resources.CountDownTaskControl_InactiveHeader, typeof (bool)));
            // Unlike the work-group filter, only groups whose Modul equals Dispo exactly are
            // offered; groups with no module or combined flags are left out.
            grid.Columns.Add(new LookupGridColumn("OwnerGroup", Resources.CountDownTaskControl_OwnerGroupHeader,
                                                  typeof (ts_DataGroup), 100,
                                                  new GridColumnLookupConfiguration
                                                      {
                                                          DataSource =
                                                              ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(
                                                                  ts_BasicData.ts_Group)
                                                                    .Where(n => n.Modul == ts_Module.Dispo)
                                                                    .ToList(),
                                                          DisplayMember = "GruppeBez",
                                                          ColumnNames = "GruppeBez",
                                                      }));

            bool editTasks = AllowEditTasks();

            grid.AllowAddNew = editTasks;
            grid.AllowEditing = editTasks;
            grid.AllowDelete = editTasks;
        }

        /// <summary>
        /// True only if one of the user's groups grants write access ("möglich") for the
        /// ActivityTasks area and belongs to the Dispo module. A user with no such group gets
        /// false, which makes the task grid read-only. Both InitTaskGrid and OnCountDownChanged use
        /// this answer.
        /// </summary>
        private static bool AllowEditTasks()
        {
            // Es gibt evt. in Tabelle UserGruppen ein Eintrag mit Modul 
            // Dispo und der in Dispo ist als Gruppe ist entweder der Name von der Anzeige oder mit + davor 
            // dann sind die Rechte für Dispo und bei Modul ein Wert drinnen -> Bedarfsplan hat dann auch die Rechte.
            // Achtung: Modul muss man aus Dispo holen und nicht aus Bedarf.
            const ts_DataUserGruppe.ts_Berechtigungsbereich berechtigungsbereich = ts_DataUserGruppe.ts_Berechtigungsbereich.ActivityTasks;
            return ts_evt.Security.User.UserGroups.Any(n => 
                n.Schreiben == GroupRight.möglich &&
                n.Berechtigungsbereich == berechtigungsbereich &&
                n.Gruppe.Modul == ts_Module.Dispo);
        }

        /// <summary>
        /// Every assignment, even of the same instance, rebinds the task grid and reapplies the
        /// rights; tsmiPasteJob_Click relies on this to refresh the grid.
        /// </summary>
        public ts_DataCountDown CountDown
        {
            get { return this.m_countDown; }
            set
            {
                this.m_countDown = value;
                OnCountDownChanged();
            }
        }

        private ts_DataBesetzungStd CurrentTask
        {
            // Null when no row is selected or the current row is not a ts_DataBesetzungStd.
            get { return this.dcgCountDownTasks.Current as ts_DataBesetzungStd; }
        }

        /// <summary>
        /// Reads both layouts from the user settings under one section; the same SettingsInfo is
        /// reused and only its Key changes between the two reads.
        /// </summary>
        public void LoadColumnSettings(string section)
        {
            var settings = new SettingsInfo
                           {
                               Section = CountDownTasksColumnSettingsSectionPrefix + section,
                               Key = TasksColumnSettingsKey
                           };

            List<FlexGridColumnSettings> colSettings =
                this.m_settingsService.GetUserSetting<List<FlexGridColumnSettings>>(settings, false);
            this.dcgCountDownTasks.ApplyColumnSettings(colSettings);

            settings.Key = EmployeesColumnSettingsKey;
            colSettings = this.m_settingsService.GetUserSetting<List<FlexGridColumnSettings>>(settings, false);
            this.dcgEmployees.ApplyColumnSettings(colSettings);
        }

        /// <summary>
        /// Counterpart of LoadColumnSettings; the same section string must be used to read the
        /// layouts back.
        /// </summary>
        public void SaveColumnSettings(string section)
        {
            var settings = new SettingsInfo
                           {
                               Section = CountDownTasksColumnSettingsSectionPrefix + section,
                               Key = TasksColumnSettingsKey
                           };

            List<FlexGridColumnSettings> colSettings = this.dcgCountDownTasks.GetColumnSettings();
            this.m_settingsService.SetUserSetting(settings, colSettings);

            settings.Key = EmployeesColumnSettingsKey;
            colSettings = this.dcgEmployees.GetColumnSettings();
            this.m_settingsService.SetUserSetting(settings, colSettings);
        }

        /// <summary>
        /// Without a count-down the task grid is unbound and locked; otherwise it is bound to
        /// Aufgaben with add, edit and delete rights all taken from AllowEditTasks.
        /// </summary>
        private void OnCountDownChanged()
        {
            if (this.CountDown == null)
            {
                this.dcgCountDownTasks.DataSource = null;
                this.dcgCountDownTasks.AllowAddNew = false;
                this.dcgCountDownTasks.AllowEditing = false;
                this.dcgCountDownTasks.AllowDelete = false;
                return;
            }

            this.dcgCountDownTasks.DataSource = this.CountDown.Aufgaben;

            bool editTasks = AllowEditTasks();

            this.dcgCountDownTasks.AllowAddNew = editTasks;
            this.dcgCountDownTasks.AllowEditing = editTasks;
            this.dcgCountDownTasks.AllowDelete = editTasks;
        }

        /// <summary>
        /// Binds the employee grid to the current task's Mitarbeiter. Editing needs both a table
        /// permission above Read and Write permission on the task itself. With table Write but task
        /// Read, the employees are shown read-only. Without a task the grid is unbound and locked.
        /// </summary>
        private void UpdateEmployees()
        {
            ts_DataBesetzungStd ds = CurrentTask;
            if (ds == null)
            {
                this.dcgEmployees.DataSource = null;
                this.dcgEmployees.AllowEditing = false;
                this.dcgEmployees.AllowAddNew = false;
                this.dcgEmployees.AllowDelete = false;
                return;
            }

            bool canEdit = ts_DataBesRepertoire_C.GetPermission() > SQLRight.Read &&
                           ds.Permission == SQLRight.Write;
            this.dcgEmployees.DataSource = ds.Mitarbeiter;
            this.dcgEmployees.AllowEditing = canEdit;
            this.dcgEmployees.AllowAddNew = canEdit;
            this.dcgEmployees.AllowDelete = canEdit;
        }

        /// <summary>
        /// For a saved task that still has casts, the user is asked to confirm, with the cast count
        /// in the message. On confirmation every cast is deleted before the task is removed; on
        /// refusal the deletion is cancelled. New tasks, or tasks without casts, are deleted
        /// without asking.
        /// </summary>
        private void dcgCountDownTasks_BeforeSelectedDataDelete(object sender, CancelEventArgs e)
        {
            if (!CurrentTask.IsNew && CurrentTask.Casts.Any())
            {
                bool confirmed = this.m_messageService.AskConfirmationQuestion(
                    string.Format(Resources.CountDownTaskControl_DeleteTaskWithCasts, CurrentTask.Casts.Count()), 
                    Resources.CountDownTaskControl_DeleteConfirmationWord);

                if (confirmed)
                {
                    for (int i = 0; i < CurrentTask.Casts.Count(); i++)
                    {
                        CurrentTask.Casts[i].Delete();
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// New task rows come from BedarfsManager.CreateJob for the current count-down; without
        /// one, NewObject is left unset.
        /// </summary>
        private void dcgCountDownTasks_AddingNew(object sender, AddingNewEventArgs e)
        {
            if (CountDown != null)
            {
                e.NewObject = BedarfsManager.CreateJob(this.CountDown);
            }
        }

        private void dcgCountDownTasks_SelectedDataChanged(object sender, EventArgs e)
        {
            UpdateEmployees();
        }

        /// <summary>
        /// Marks the Delete key as handled on the task grid so its further key handling is skipped;
        /// other keys pass through unchanged.
        /// </summary>
        private void dcgCountDowntasks_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// A new employee row is a fresh repertoire record linked to the selected task; without a
        /// task, NewObject is left unset.
        /// </summary>
        private void dcgEmployees_AddingNew(object sender, AddingNewEventArgs e)
        {
            var task = dcgCountDownTasks.Current as ts_DataBesetzungStd;
            if (task != null)
            {
                ts_DataBesRepertoire rep = new ts_DataBesRepertoire_C(ts_evt.aktConnection).GetNew();
                rep.BesetzungStd = task;
                e.NewObject = rep;
            }
        }

        /// <summary>
        /// Evaluated each time the menu opens: Paste is enabled only when the clipboard holds
        /// CopyJobClipboardData, and Copy only when a task is selected.
        /// </summary>
        private void ctxJobActions_Opening(object sender, CancelEventArgs e)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            var task = this.dcgCountDownTasks.Current as ts_DataBesetzungStd;

            this.tsmiPasteJob.Enabled = dataObject != null && dataObject.GetDataPresent(typeof (CopyJobClipboardData));
            this.tsmiCopyJob.Enabled = task != null;
        }

        private void tsmiCopyJob_Click(object sender, EventArgs e)
        {
            var task = this.dcgCountDownTasks.Current as ts_DataBesetzungStd;
            // Stores the task wrapped in CopyJobClipboardData; pasting later reads only its JobId
            // back.
            Clipboard.SetDataObject(new CopyJobClipboardData(task));
        }

        /// <summary>
        /// Paste reloads the source task by its id instead of using the clipboard object. It
        /// returns quietly if the clipboard is empty, holds another type or the task no longer
        /// exists. The copy is added to Aufgaben and saved, and the save error text is not
        /// evaluated.
        /// </summary>
        private void tsmiPasteJob_Click(object sender, EventArgs e)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            if(dataObject == null)
            {
                return;
            }

            var info = dataObject.GetData<CopyJobClipboardData>();
            if(info == null)
            {
                return;
            }

            ts_DataBesetzungStd job = new ts_DataBesetzungStd_C(ts_evt.aktConnection, info.JobId).FirstOrDefault();
            if(job == null)
            {
                return;
            }

            ts_DataBesetzungStd copy = BedarfsManager.CreateCopy(job);
            this.CountDown.Aufgaben.Add(copy);

            string error;
        	copy.Save(out error);

            // Assigning the same value runs the setter, which rebinds the grid through
            // OnCountDownChanged so that the new task shows up in the right order.
            this.CountDown = this.CountDown;
                // Umständlich, aber bei diesem Spezialfall ist die Reihenfolge im Grid wichtig.
        }

        /// <summary>
        /// After a delete the current row changes, so the employee grid is rebound to the new
        /// current task or cleared.
        /// </summary>
        private void dcgCountDownTasks_SelectedDataDeleted(object sender, EventArgs e)
        {
            this.UpdateEmployees();
        }

        private void CountDownTasksControl_Load(object sender, EventArgs e)
        {
            // Columns are built here and not in the constructor; DesignMode is checked because the
            // designer also raises Load.
            if (!this.DesignMode)
            {
                InitTaskGrid(this.dcgCountDownTasks);
                InitEmployeesGrid(this.dcgEmployees);
            }
        }

        /// <summary>
        /// Saves the task grid first, then the employee grid; each grid whose save fails has its
        /// own pending edits rolled back.
        /// </summary>
        public void SaveData()
        {
            SaveChangesOrRejectChangesOnFail(this.dcgCountDownTasks);
            SaveChangesOrRejectChangesOnFail(this.dcgEmployees);
        }
    }
}
