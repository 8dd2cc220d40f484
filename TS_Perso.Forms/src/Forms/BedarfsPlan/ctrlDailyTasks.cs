/*
 * Provides a WinForms column control for entering or editing a daily task: a template (staffing
 * role), a description, a duration, a person count and a work-area group. Both the constructors
 * and UpdateControls call SetDataSourceCboTemplate to load the templates and groups, and a
 * non-null m_task puts the control in edit mode. Picking a template fills the description when it
 * is empty and also sets the group; CheckNewSelection widens the group list when that group falls
 * outside the department filter. GetTask turns the inputs into an activity, timed from the day
 * plus the display offset, and a task, and saves the activity before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Perso.Forms.BedarfsPlan.DradaNix;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    public partial class ctrlDailyTasks : ColumnControl, ITaskEditor
    {
        /// <summary>
        /// Only UpdateControls sets m_task; when it is non-null, GetTask updates this task instead
        /// of creating one, and Load keeps the template combo disabled.
        /// </summary>
        ts_DataAuffTechAufgabe_C m_taskDAL;
        ts_DataAuffTechAufgabe m_task;
        ts_DataAuff_C m_actDAL;
        ts_DataBesetzungStd_C m_taskTemplates;
        RoleFilter m_roleFilter;
        /// <summary>
        /// GetTask uses only the date part of this value; the time of day comes from DisplayOffSet
        /// and Hours.
        /// </summary>
        DateTime m_day;
        ts_DataDienstplanArten m_department;
        public bool AllowSelectABGruppe = true;
        /// <summary>
        /// Full group list from the cache; m_abGroupsFiltered holds the subset for m_department, or
        /// the same list when no department is given.
        /// </summary>
        IList<ts_DataABGruppe> m_abGroups;
        IList<ts_DataABGruppe> m_abGroupsFiltered;
        private readonly IMessageService m_messageService;

        public ctrlDailyTasks()
        {
            InitializeComponent();
            // In the designer, returns before any service or database lookup, so the combos stay
            // empty.
            if (DesignUtilities.InDesignMode) return;
            m_messageService = Dependency.Resolve<IMessageService>();
            SetDataSourceCboTemplate();
        }

        public ctrlDailyTasks(DateTime day, ts_DataDienstplanArten department)
            : this(day, department, null)
        {
        }

        /// <summary>
        /// A non-empty taskname pre-fills the description; cboTemplate_SelectedIndexChanged only
        /// fills an empty description, so this name survives picking a template.
        /// </summary>
        public ctrlDailyTasks(DateTime day, ts_DataDienstplanArten department, string taskname)
        {
            InitializeComponent();
            if (DesignUtilities.InDesignMode) return;
            m_messageService = Dependency.Resolve<IMessageService>();
            m_department = department;
            m_day = day;
            if (!string.IsNullOrEmpty(taskname))
                txtDescription.Text = taskname;
            SetDataSourceCboTemplate();
        }

        /// <summary>
        /// Rebuilds the data-access objects on the current connection and binds both combos;
        /// m_department must be set before this call because it decides the group filter.
        /// </summary>
        private void SetDataSourceCboTemplate()
        {
            m_taskDAL = new ts_DataAuffTechAufgabe_C(ts_evt.aktConnection);
            m_actDAL = new ts_DataAuff_C(ts_evt.aktConnection);

            // Limits templates to roles of the daily-task production in the Dispo module.
            m_roleFilter = new RoleFilter
            {
                Productions = new[] { ts_DataStueck_C.GetDailyTaskProduction() },
                Modul = ts_Module.Dispo
            };
            m_taskTemplates = new ts_DataBesetzungStd_C(ts_evt.aktConnection, m_roleFilter);
            cboTemplate.Properties.DataSource = m_taskTemplates;
            cboTemplate.Properties.DisplayMember = "Rolle";
            cboTemplate.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Rolle", 80));

            m_abGroups = ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(ts_BasicData.ts_DataABGruppe).ToList();
            if (m_department == null)
                m_abGroupsFiltered = m_abGroups;
            else
            {
                // Keeps a group when any of its Arbeitsbereiche has the department's
                // DienstplanArtenID; e.g. for department ID 5, a group whose areas carry IDs 3 and
                // 5 is kept and a group with only 3 is dropped.
                m_abGroupsFiltered =
                    m_abGroups.Where(
                        a =>
                        a.Arbeitsbereiche.Select(ab => ab.DienstplanArtenID).Contains(
                            m_department.DienstplanArtenID)).ToList();
            }

            cboABGroup.Properties.DataSource = m_abGroupsFiltered.ToList();
            cboABGroup.Properties.DisplayMember = "Bezeichnung";
            cboABGroup.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Bezeichnung", 80));
        }

        /// <summary>
        /// Edit constructor; m_department stays null here, so the group combo offers every group.
        /// </summary>
        public ctrlDailyTasks(ts_DataAuffTechAufgabe task)
        {
            InitializeComponent();
            UpdateControls(task);
        }

        public void UpdateControls(ts_DataAuffTechAufgabe task)
        {
            m_task = task;
            cboTemplate.Enabled = false;
            SetDataSourceCboTemplate();
            // Setting EditValue raises EditValueChanged and runs cboTemplate_SelectedIndexChanged,
            // which may set the description and group from the template; the lines below then
            // overwrite both with the task's own values, so this order must hold.
            cboTemplate.EditValue = task.BesetzungStd;
            m_day = task.StartWithOffset.Date;
            cboABGroup.EditValue = task.ABGruppe;
            txtDescription.Text = task.Beschreibung;
            // Derives the duration from the stored times; e.g. a start of 06:00 and an end of
            // 09:30 give 3.5 hours.
            teDuration.TotalHours = (task.EndWithOffset - task.StartWithOffset).TotalHours;
            txtPersonCount.Text = task.ArbeiterAnzahl.ToString();
        }

        public ts_DataBesetzungStd SelectedTemplate
        {
            get { return cboTemplate.EditValue as ts_DataBesetzungStd; }
            set { cboTemplate.EditValue = value; }
        }

        public ts_DataABGruppe SelectedABGroup
        {
            get { return cboABGroup.EditValue as ts_DataABGruppe; }
            set { cboABGroup.EditValue = value; }
        }

        public double Hours
        {
            get { return teDuration.TotalHours; }
            set { teDuration.TotalHours = value; }
        }

        public string TaskName
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value; }
        }

        public DateTime Day
        {
            get { return m_day; }
            set { m_day = value; }
        }

        public int PersonCount
        {
            // Convert.ToInt32 throws FormatException when the text is not an integer, including
            // empty text.
            get { return Convert.ToInt32(txtPersonCount.Text); }
            set { txtPersonCount.Text = value.ToString(); }
        }

        #region ITaskEditor Members

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        public string Caption
        {
            get { return Resources.ctrlDailyTasks_Caption; }
        }

        public string Description
        {
            get { return Resources.ctrlDailyTasks_Description; }
        }

        /// <summary>
        /// Warns and returns null when no template is chosen; otherwise edits m_task or builds a
        /// new activity and task.
        /// </summary>
        public ts_DataAuffTechAufgabe GetTask()
        {
            if (SelectedTemplate == null)
            {
                m_messageService.ShowWarning(ctrlDailyTasks_SR.ChooseTemplate);
                return null;
            }
            // Falls eine Aufgabe bearbeitet wird
            string errorText;
            if (m_task != null)
            {
                m_task.Beschreibung = txtDescription.Text;
                // The start is midnight of m_day plus DisplayOffSet hours and the end adds Hours
                // on top, so with Hours = 2 the end lies two hours after the start, whatever the
                // offset.
                m_task.Auff.Start = m_day.Date.AddHours(DailyDispoChartHelper.DisplayOffSet);
                m_task.Auff.End = m_day.Date.AddHours(Hours).AddHours(DailyDispoChartHelper.DisplayOffSet);
                m_task.ArbeiterAnzahl = Convert.ToInt32(txtPersonCount.Text);
                m_task.ABGruppe = SelectedABGroup;
                // Only the activity is saved in this branch; a failed save surfaces as an
                // exception that carries the error text.
                if (!m_task.Auff.Save(out errorText)) throw new Exception(errorText);
                return m_task;
            }

            // Falls eine neue Aufgabe angelegt wird
            else
            {
                // Aktivität erstellen
                ts_DataAuff act = m_actDAL.GetNew();
                act.AuffTyp = ts_DataAuffTyp_C.GetDailyTaskActivityType();
                act.Stueck = ts_DataStueck_C.GetDailyTaskProduction();
                act.Start = m_day.Date.AddHours(DailyDispoChartHelper.DisplayOffSet);
                act.End = m_day.Date.AddHours(Hours).AddHours(DailyDispoChartHelper.DisplayOffSet);
                // The activity is saved before the task is built, so task.Auff refers to a stored
                // activity; the new task itself is returned without a Save call here.
                if (!act.Save(out errorText)) throw new Exception(errorText);

                // Aufgabe erstellen
                ts_DataAuffTechAufgabe task = m_taskDAL.GetNew();
                task.BesetzungStd = SelectedTemplate;

                task.ABGruppe = SelectedABGroup;

                task.Auff = act;
                task.ArbeiterAnzahl = Convert.ToInt32(txtPersonCount.Text);
                task.BesetzungStd = SelectedTemplate;
                task.Beschreibung = txtDescription.Text;
                return task;
            }
        }
        #endregion ITaskEditor Members

        private void ctrlDailyTasks_Load(object sender, EventArgs e)
        {
            // The template stays selectable only for a new task and only while AllowSelectABGruppe
            // is true.
            cboTemplate.Enabled = AllowSelectABGruppe && m_task == null;
        }

        /// <summary>
        /// Bound to EditValueChanged, so this also runs when code sets the template, as
        /// UpdateControls does.
        /// </summary>
        private void cboTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selection = SelectedTemplate;

            if (string.IsNullOrEmpty(txtDescription.Text))
            {
                txtDescription.Text = selection.Rolle;
            }

            // Widens the data source before assigning, so the lookup can show the template's group
            // even when it lies outside the department filter.
            CheckNewSelection(selection.ABGruppe);

            SelectedABGroup = selection.ABGruppe;
        }

        private void cboABGroup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Button 0 clears the group, button 1 opens a list of all cached groups, and any other
            // index does nothing here.
            switch (e.Button.Index)
            {
                case 0:
                    cboABGroup.EditValue = null;
                    break;
                case 1:
                    var listform = new frmListBox(ctrlDailyTasks_SR.ChooseWorkSpace, ctrlDailyTasks_SR.ChooseWorkSpaceDescription, ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(ts_BasicData.ts_DataABGruppe).ToArray());
                    if (listform.ShowDialog() == DialogResult.OK)
                    {
                        var selection = listform.Selected as ts_DataABGruppe;

                        CheckNewSelection(selection);

                        SelectedABGroup = selection;
                    }
                    break;
            }
        }

        /// <summary>
        /// Switches the group combo between the full and filtered lists: the full list when sel is
        /// not in the filtered list, otherwise the filtered one, so a null selection or one inside
        /// the department narrows the list again.
        /// </summary>
        private void CheckNewSelection(ts_DataABGruppe sel)
        {
            if (sel != null && !m_abGroupsFiltered.Contains(sel))
            {
                cboABGroup.Properties.DataSource = m_abGroups;
            }
            else
            {
                cboABGroup.Properties.DataSource = m_abGroupsFiltered;
            }
        }

    }
}
