/*
 * Lists interval tasks in a read-only grid with toolbar buttons to add, edit and delete them.
 * Configure takes the task collection from the view configuration's property bag and assigns it to
 * Tasks, whose setter rebinds the grid. Adding uses a new item from that collection and editing
 * uses the selected row. Both go through ShowIntervalTaskDialog, which resolves the dialog from
 * the container, saves only on OK and then rebinds. Deleting asks a stronger confirmation when the
 * interval already has tasks. Errors in the button handlers are caught and shown through the
 * message service.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.Forms.Properties;
#endregion
namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    #region IntervalTaskView
    /// <summary>
    /// Ansichtsmanager für IntervalTasks
    /// </summary>
    public class IntervalTaskView : ViewBase, IConfigurable<IViewConfiguration>
    {
        /// <summary>
        /// Field - Tasks
        /// </summary>
        private ts_DataIntervalTask_C m_tasks;
        /// <summary>
        /// Field - MessageService
        /// </summary>
        private IMessageService m_messageService;

        private System.ComponentModel.IContainer components;
        private ctrlDataClassGrid dcgIntervalTasks;
        private ToolStrip tsMenu;
        private ToolStripButton tsbtnAddNew;
        private ToolStripButton tsbtnEditInterval;
        private ToolStripButton tsbtnDeleteInterval;

        #region Konstruktoren
        /// <summary>
        /// Allgemeiner Ctor
        /// </summary>
        public IntervalTaskView(IMessageService messageService)
            : base()
        {
            // InitializeComponent has to run first because InitializeGrid and InitializeToolStrip
            // use the grid and buttons it creates, and those fields are null until then.
            this.InitializeComponent();
            this.m_messageService = messageService;
            base.Caption = Resources.IntervalTasks_IntervalTitle;
            this.InitializeGrid();
            this.InitializeToolStrip();
        }

        /// <summary>
        /// Initialisiert die Spaltenschemata für das ctrlDataGridClass
        /// </summary>
        private void InitializeGrid()
        {
            // Rows cannot be added or edited in the grid itself, so changes go through the toolbar
            // dialog. Deleting stays enabled because the designer sets AllowDelete.
            this.dcgIntervalTasks.AllowAddNew = false;
            this.dcgIntervalTasks.AllowEditing = false;

            dcgIntervalTasks.Columns.Add(new GridColumn("IntervalName", Resources.IntervalTasks_NameCaption, typeof(string)));
            // The "d" format is the short date pattern of the current culture, so only the date of
            // the planned start is shown.
            dcgIntervalTasks.Columns.Add(new GridColumn("PlanedStart", Resources.IntervalTasks_StartCaption, typeof(DateTime), 80) { Format = "d" });
            // This unbound column computes its text per row by casting the row to
            // ts_DataIntervalTask and formatting Interval and IntervalTyp.ConvertToString() into
            // the resource pattern.
            dcgIntervalTasks.Columns.Add(new UnboundGridColumn("#Interval#", Resources.IntervalTasks_IntervalCaption, typeof(string),
                a => string.Format(Resources.IntervalTasks_IntervalString, (a as ts_DataIntervalTask).Interval, (a as ts_DataIntervalTask).IntervalTyp.ConvertToString()), null));
            dcgIntervalTasks.Columns.Add(new UnboundGridColumn("#End", Resources.IntervalTasks_EndCaption, typeof(string),
                a =>
                {
                    var eventItem = a as ts_DataIntervalTask;
                    // Never gives an empty cell, Count shows EndConditionInt and DateTime shows
                    // EndConditionDatetime. Any other value falls through to the empty string
                    // after the switch.
                    switch (eventItem.EndCondition)
                    {
                        case IntervalEndCondition.Never:
                            return string.Empty;

                        case IntervalEndCondition.Count:
                            return string.Format(Resources.IntervalTasks_CountString, eventItem.EndConditionInt);

                        case IntervalEndCondition.DateTime:
                            return string.Format(Resources.IntervalTasks_DateTimeString, eventItem.EndConditionDatetime);
                    }
                    return string.Empty;
                }, null
                ));
            // Shows the Beschreibung of the task linked to each interval.
            dcgIntervalTasks.Columns.Add(new UnboundGridColumn("#Task#", Resources.IntervalTasks_TaskCaption, typeof(string), a => (a as ts_DataIntervalTask).Task.Beschreibung, null));
        }

        /// <summary>
        /// Initialisiert das ToolStrip
        /// </summary>
        private void InitializeToolStrip()
        {
            // Setze die Bilder der Buttons
            tsbtnAddNew.Image = ImageResources.Add;
            tsbtnDeleteInterval.Image = ImageResources.Delete;
            tsbtnEditInterval.Image = ImageResources.Edit;
        }
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Liste der anzuzeigenden Tasks
        /// </summary>
        public ts_DataIntervalTask_C Tasks
        {
            get { return m_tasks; }
            // Every assignment rebinds the grid at once, so assigning null empties the grid.
            set
            {
                m_tasks = value;
                this.UpdateDataSource();
            }
        }

        /// <summary>
        /// Ausgewählter Task
        /// </summary>
        private ts_DataIntervalTask CurrentTask
        {
            // The as-cast gives null when no row is selected or the current object is not a
            // ts_DataIntervalTask. The handlers check for this null before acting.
            get { return this.dcgIntervalTasks.Current as ts_DataIntervalTask; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Aktualisiert die Datenquelle des ctrlDataGridClasses
        /// </summary>
        private void UpdateDataSource()
        {
            // Clearing DataSource first makes the grid re-read the collection even when the same
            // instance is assigned again, for example after the dialog has changed an item.
            this.dcgIntervalTasks.DataSource = null;
            this.dcgIntervalTasks.DataSource = this.m_tasks;
        }

        /// <summary>
        /// Öffnet einen Dialog zur Bearbeitung eines Intervall-Tasks.
        /// </summary>
        /// <param name="task">Intervall-Task.</param>
        private void ShowIntervalTaskDialog(ts_DataIntervalTask task)
        {
            // The dialog is resolved from the container on each call rather than held in a field.
            var intervalTaskDialog = Dependency.Resolve<IntervalTaskDialog>(null);
            intervalTaskDialog.IntervalTask = task;
            // Only OK saves the task. The grid is rebound in both cases so it shows the task's
            // current state.
            if (intervalTaskDialog.ShowDialog() == DialogResult.OK)
            {
                intervalTaskDialog.IntervalTask.Save();
            }
            this.UpdateDataSource();
        }
        #region ToolStrip
        /// <summary>
        /// Fügt ein neues Object ein und lässt dieses Editieren
        /// </summary>
        private void tsbtnAddNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The new item comes from the collection's GetNew and is opened in the same dialog
                // used for editing.
                var intervalTask = this.m_tasks.GetNew();
                ShowIntervalTaskDialog(intervalTask);
            }
            catch (Exception ex)
            {
                this.m_messageService.ShowErrorWithDetails(Jalbeno.Perso.Forms.Properties.Resources.IntervalTaskView_UnexpectedErrorMessage, ex);
            }
        }

        /// <summary>
        /// Löscht das gewaehlte Intervall
        /// </summary>
        private void tsbtnDeleteInterval_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected row the click does nothing.
                if (CurrentTask == null)
                    return;
                //Bei vorhandenen Einträgen, erst nachfragen
                if (CurrentTask.Tasks.Count > 0)
                {
                    // When the interval already has tasks, for example 3, the question includes
                    // the interval name and that count and asks for a confirmation word. The row
                    // is deleted only if the service returns true.
                    if (this.m_messageService.AskConfirmationQuestion(
                        String.Format(Jalbeno.Perso.Forms.Properties.Resources.IntervalTaskView_DeleteIntervalQuestion, CurrentTask.IntervalName, CurrentTask.Tasks.Count),
                        Jalbeno.Perso.Forms.Properties.Resources.IntervalTaskView_DeleteConfirmationWord))
                    {
                        this.dcgIntervalTasks.DeleteCurrent();
                    }
                }
                else
                {
                    // Without dependent tasks, the grid's own DeleteCurrent asks the simple
                    // question that names the interval.
                    this.dcgIntervalTasks.DeleteCurrent(string.Format(Jalbeno.Perso.Forms.Properties.Resources.IntervalTaskView_DeleteQuestion, CurrentTask.IntervalName));
                }
            }
            catch (Exception ex)
            {
                this.m_messageService.ShowErrorWithDetails(Jalbeno.Perso.Forms.Properties.Resources.IntervalTaskView_UnexpectedErrorMessage, ex);
            }
        }

        /// <summary>
        /// Bearbeitet das gewaehlte Intervall
        /// </summary>
        private void tsbtnEditInterval_Click(object sender, EventArgs e)
        {
            try
            {
                // Editing needs a selected row; without one the click is ignored.
                if (CurrentTask == null) return;
                ShowIntervalTaskDialog(this.CurrentTask);
            }
            catch (Exception ex)
            {
                this.m_messageService.ShowErrorWithDetails(Jalbeno.Perso.Forms.Properties.Resources.IntervalTaskView_UnexpectedErrorMessage, ex);
            }
        }
        #endregion

        #endregion

        #region Implementation of IConfigurable

        /// <summary>
        /// Weist die Konfiguration zu
        /// </summary>
        /// <param name="configuration">configuration</param>
        public void Configure(Core.Commands.IViewConfiguration configuration)
        {
            // The property bag must be an IDictionary<string, object> whose "tasks" entry holds a
            // ts_DataIntervalTask_C. A missing key or a wrong type throws here instead of leaving
            // Tasks unset.
            this.Tasks = (ts_DataIntervalTask_C)((IDictionary<string, object>)configuration.PropertyBag)["tasks"];
        }

        #endregion
        #region Implementation of IDisposable

        /// <summary>
        /// untere routine für das IDisposable-Pattern.
        /// </summary>
        /// <param name="disposing">Gibt an, ob der Prozess durch Aufruf des Interfaces initiiert wurde.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call and only if it
            // exists. The base class is disposed in both cases.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Initialisiert die Steuerelemente
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntervalTaskView));
            this.dcgIntervalTasks = new ctrlDataClassGrid();
            this.tsMenu = new ToolStrip();
            this.tsbtnAddNew = new ToolStripButton();
            this.tsbtnEditInterval = new ToolStripButton();
            this.tsbtnDeleteInterval = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dcgIntervalTasks)).BeginInit();
            this.tsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dcgIntervalTasks
            // 
            this.dcgIntervalTasks.AllowDelete = true;
            this.dcgIntervalTasks.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            resources.ApplyResources(this.dcgIntervalTasks, "dcgIntervalTasks");
            this.dcgIntervalTasks.EnableCursor = false;
            this.dcgIntervalTasks.EnableDefaultCancelDialog = false;
            this.dcgIntervalTasks.EnableSmartSave = false;
            this.dcgIntervalTasks.IsMenuVisible = false;
            this.dcgIntervalTasks.Name = "dcgIntervalTasks";
            this.dcgIntervalTasks.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            // 
            // tsMenu
            // 
            this.tsMenu.Items.AddRange(new ToolStripItem[] {
                this.tsbtnAddNew,
                this.tsbtnEditInterval,
                this.tsbtnDeleteInterval});
            resources.ApplyResources(this.tsMenu, "tsMenu");
            this.tsMenu.Name = "tsMenu";
            // 
            // tsbtnAddNew
            // 
            this.tsbtnAddNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnAddNew, "tsbtnAddNew");
            this.tsbtnAddNew.Name = "tsbtnAddNew";
            this.tsbtnAddNew.Click += new EventHandler(this.tsbtnAddNew_Click);
            // 
            // tsbtnEditInterval
            // 
            this.tsbtnEditInterval.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnEditInterval, "tsbtnEditInterval");
            this.tsbtnEditInterval.Name = "tsbtnEditInterval";
            this.tsbtnEditInterval.Click += new EventHandler(this.tsbtnEditInterval_Click);
            // 
            // tsbtnDeleteInterval
            // 
            this.tsbtnDeleteInterval.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnDeleteInterval, "tsbtnDeleteInterval");
            this.tsbtnDeleteInterval.Name = "tsbtnDeleteInterval";
            this.tsbtnDeleteInterval.Click += new EventHandler(this.tsbtnDeleteInterval_Click);
            // 
            // IntervalTaskView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dcgIntervalTasks);
            this.Controls.Add(this.tsMenu);
            this.Name = "IntervalTaskView";
            ((System.ComponentModel.ISupportInitialize)(this.dcgIntervalTasks)).EndInit();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion

}
