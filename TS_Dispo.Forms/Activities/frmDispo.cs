using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Dispo.Forms.Activities
{
    /// <summary>
    /// The Dispo calendar (Dispo > Dispo (Kalender)): the activities of a period, by day, with time, type,
    /// title and stage; the current week first. A double click opens the activity's details. Shown with an
    /// "activity" (IActivityViewService.ShowActivityInCalendarView) it shows the week of the activity's day.
    /// </summary>
    [ViewInfo(Name = "Dispo (Kalender)", Id = "jalbeno.dispo.dispocalendarview")]
    public class frmDispo : ViewBase, IConfigurable<IViewConfiguration>
    {
        #region fields

        private readonly IActivityViewService m_activityViewService;

        /// <summary>
        /// the activities of the grid's rows (null for a day's row)
        /// </summary>
        private readonly List<ts_DataAuff> m_rows = new List<ts_DataAuff>();

        /// <summary>
        /// the activity the view was shown with
        /// </summary>
        private ts_DataAuff m_shownActivity;

        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Button btnRefresh;
        private DataGridView dgvActivities;

        #endregion

        #region constructor / deconstructor

        public frmDispo(IActivityViewService activityViewService)
        {
            m_activityViewService = activityViewService;
            Caption = "Dispo (Kalender)";

            var top = new Panel { Name = "pnlTop", Dock = DockStyle.Top, Height = 32 };
            var lblFrom = new Label { Name = "lblFrom", Text = "Von", Left = 8, Top = 8, AutoSize = true };
            dtpFrom = new DateTimePicker { Name = "dtpFrom", Format = DateTimePickerFormat.Short, Left = 48, Top = 4, Width = 120 };
            var lblTo = new Label { Name = "lblTo", Text = "Bis", Left = 184, Top = 8, AutoSize = true };
            dtpTo = new DateTimePicker { Name = "dtpTo", Format = DateTimePickerFormat.Short, Left = 224, Top = 4, Width = 120 };
            btnRefresh = new Button { Name = "btnRefresh", Text = "Aktualisieren", Left = 360, Top = 3, Width = 110 };
            btnRefresh.Click += (sender, e) => RefreshData();
            top.Controls.AddRange(new Control[] { lblFrom, dtpFrom, lblTo, dtpTo, btnRefresh });

            dgvActivities = new DataGridView
            {
                Name = "dgvActivities", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
            };
            dgvActivities.Columns.Add(new DataGridViewTextBoxColumn { Name = "Time", HeaderText = "Zeit", Width = 200 });
            dgvActivities.Columns.Add(new DataGridViewTextBoxColumn { Name = "Type", HeaderText = "Art", Width = 160 });
            dgvActivities.Columns.Add(new DataGridViewTextBoxColumn { Name = "Title", HeaderText = "Titel", Width = 300 });
            dgvActivities.Columns.Add(new DataGridViewTextBoxColumn { Name = "Stage", HeaderText = "Bühne", Width = 160 });
            dgvActivities.CellDoubleClick += dgvActivities_CellDoubleClick;

            Controls.Add(dgvActivities);
            Controls.Add(top);
            Size = new System.Drawing.Size(900, 600);

            ShowWeekOf(DateTime.Today);
        }

        #endregion

        /// <summary>The activity handed with the view (by ShowActivityInCalendarView) is shown in the week of its day.</summary>
        public void Configure(IViewConfiguration configuration)
        {
            object activity;
            if (configuration.PropertyBag != null && configuration.PropertyBag.TryGetValue("activity", out activity) && activity is ts_DataAuff)
                ShowActivity((ts_DataAuff)activity);
        }

        /// <summary>The activity of the selected row; null for a day's row or none.</summary>
        public ts_DataAuff SelectedActivity
        {
            get { return dgvActivities.CurrentRow == null ? null : m_rows[dgvActivities.CurrentRow.Index]; }
        }

        /// <summary>Shows the week of the activity's day and selects the activity.</summary>
        public void ShowActivity(ts_DataAuff activity)
        {
            m_shownActivity = activity;
            ShowWeekOf(activity.Datum);
            SelectShownActivity();
        }

        private void SelectShownActivity()
        {
            int index = m_shownActivity == null ? -1 : m_rows.FindIndex(a => a != null && a.AuffNr == m_shownActivity.AuffNr);
            if (index >= 0)
                dgvActivities.CurrentCell = dgvActivities.Rows[index].Cells[0];
        }

        /// <summary>The grid selects its first row as it shows: the activity handed with the view is selected again once it is shown.</summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            BeginInvoke(new Action(SelectShownActivity));
        }

        /// <summary>The week (Monday to Sunday) of the day.</summary>
        private void ShowWeekOf(DateTime day)
        {
            DateTime monday = day.Date.AddDays(-(((int)day.DayOfWeek + 6) % 7));
            dtpFrom.Value = monday;
            dtpTo.Value = monday.AddDays(6);
            RefreshData();
        }

        /// <summary>Loads the activities of the period: a row per day, then its activities by start.</summary>
        public void RefreshData()
        {
            var filter = new ActivityFilter(dtpFrom.Value.Date, dtpTo.Value.Date);
            List<ts_DataAuff> activities = new ts_DataAuff_C(ts_evt.aktConnection, filter).OrderBy(a => a.Start).ToList();
            m_rows.Clear();
            dgvActivities.Rows.Clear();
            foreach (IGrouping<DateTime, ts_DataAuff> day in activities.GroupBy(a => a.Datum.Date))
            {
                int dayRow = dgvActivities.Rows.Add(day.Key.ToString("dddd, d. MMMM yyyy", CultureInfo.CurrentCulture));
                dgvActivities.Rows[dayRow].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
                m_rows.Add(null);
                foreach (ts_DataAuff activity in day)
                {
                    dgvActivities.Rows.Add(activity.Start.ToShortTimeString() + " - " + activity.End.ToShortTimeString(),
                                           activity.AuffTyp == null ? string.Empty : activity.AuffTyp.Name,
                                           activity.Titel,
                                           activity.Buehne == null ? string.Empty : activity.Buehne.Name);
                    m_rows.Add(activity);
                }
            }
        }

        /// <summary>Opens the activity's details; the period is loaded anew after a change.</summary>
        private void dgvActivities_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || m_rows[e.RowIndex] == null)
                return;
            if (m_activityViewService.ShowActivityDetails(m_rows[e.RowIndex]).Success)
                RefreshData();
        }
    }
}
