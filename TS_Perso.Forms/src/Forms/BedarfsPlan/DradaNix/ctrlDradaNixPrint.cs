/*
 * A control that collects report print options: the constructor loads saved settings and a filter
 * through the manager, fills the department, grouping and season combo boxes, and marks the
 * manager's period on the calendar. A binding source ties the check boxes and two of the combos to
 * that filter object. The radio buttons and the calendar range are not bound, so the Filter
 * property copies them into the same object and saves it through the manager on every read. A
 * season change scrolls the calendar, and the settings button opens a dialog on the filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;
using Jalbeno.Core;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Infragistics.Forms;
using Jalbeno.Perso.Forms;
using Jalbeno.Perso.BedarfsPlan;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    public partial class ctrlDradaNixPrint : UserControl
    {
        private const string SettingsKey = "PrintSettings";
        private DradaNixPrintFilter m_filter;
        private BedarfsPlanManager m_manager;
        private TSDocumentReportBase m_reportBase = null;

        public ctrlDradaNixPrint(ts_DataSpielzeit season, BedarfsPlanManager manager, TSDocumentReportBase reportBase, ts_DataDienstplanArten department)
        {
            InitializeComponent();
            m_manager = manager;
            var settings = m_manager.LoadSettings();
            // The department passed in replaces the stored one before the filter is built, so the
            // filter starts with the caller's department.
            settings.Department = department;
            m_filter = m_manager.LoadFilter(settings);
            // Select Correct Radio Button
            TaskAssignment = m_filter.TaskAssignmentFilter;
            m_reportBase = reportBase;

            this.cboDepartment.ColumnNames = "DienstplanBezLang";
            this.cboDepartment.ColumnWidths = "80";
            this.cboDepartment.ExtendLastColumn = true;
            this.cboDepartment.DataSource = ts_evt.BasicCache.DepartmentOfCurrentUser;

            this.cboGrouping.ColumnNames = "Value";
            this.cboGrouping.ValueMember = "Key";
            this.cboGrouping.DisplayMember = "Value";
            this.cboGrouping.ColumnWidths = "80";
            this.cboGrouping.ExtendLastColumn = true;
            this.cboGrouping.DataSource = Jalbeno.Framework.Tools.ts_Tools.EnumToList<DradaNixReportSort>();

            this.cboSeason.ColumnNames = "DisplayValue";
            this.cboSeason.ColumnWidths = "80";
            this.cboSeason.ExtendLastColumn = true;
            this.cboSeason.DataSource = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(Jalbeno.DataClasses.Global.ts_BasicData.Spielzeiten);

            this.calendarInfo.AlternateSelectedDateRanges.Clear();
            // The manager's period is shown as the only alternate selected range, and the Filter
            // getter reads the first such range back as the print period.
            this.calendarInfo.AlternateSelectedDateRanges.Add(manager.Period.Start, manager.Period.End);
            // The SelectedValueChanged handler is already attached by InitializeComponent, so a
            // change in selection here can scroll the calendar to the season.
            cboSeason.SelectedItem = season;
            InfragisticsTools.SetGroupBoxJalbenoStyle(this.gbGeneralSettings);
            InfragisticsTools.SetGroupBoxJalbenoStyle(this.gbPeriod);
            InfragisticsTools.SetGroupBoxJalbenoStyle(this.gbSorting);
            InfragisticsTools.SetGroupBoxJalbenoStyle(this.gbTaskTypes);
            InitializeDisplaySettingsDatabinding();
        }

        private void InitializeDisplaySettingsDatabinding()
        {
            // The binding source wraps m_filter itself, so edits through the bound controls land
            // in the same object that Filter returns and saves.
            bsDisplaySettings.DataSource = m_filter;

            cboDepartment.DataBindings.Add("SelectedItem", bsDisplaySettings, "Department");
            cboGrouping.DataBindings.Add("SelectedValue", bsDisplaySettings, "Sort");

            chkActivityBound.DataBindings.Add("Checked", bsDisplaySettings, "PrintActivityTasks");
            chkDailyTasks.DataBindings.Add("Checked", bsDisplaySettings, "PrintDailyTasks");
            chkGroupCountdowns.DataBindings.Add("Checked", bsDisplaySettings, "GroupCountdowns");
            chkNotes.DataBindings.Add("Checked", bsDisplaySettings, "PrintNotes");
        }

        private ts_DataDienstplanArten Department
        {
            get { return cboDepartment.SelectedItem as ts_DataDienstplanArten; }
        }

        private ts_DataSpielzeit Season
        {
            get { return cboSeason.SelectedItem as ts_DataSpielzeit; }
        }

        private TaskAssignment TaskAssignment
        {
            get
            {
                // Assigned is checked first, then Unassigned; if neither is checked, Both is
                // returned.
                if (rbIncludeAssignedTasks.Checked)
                    return BedarfsPlan.DradaNix.TaskAssignment.Assigned;
                else    if (rbIncludeUnassignedTasks.Checked)
                    return BedarfsPlan.DradaNix.TaskAssignment.Unassigned;
                else
                    return BedarfsPlan.DradaNix.TaskAssignment.Both;
            }
            set
            {
                // A value outside these three cases leaves the radio buttons as they are.
                switch (value)
                {
                    case BedarfsPlan.DradaNix.TaskAssignment.Assigned:
                            rbIncludeAssignedTasks.Checked = true;
                        break;
                    case BedarfsPlan.DradaNix.TaskAssignment.Both:
                            rbIncludeAllTasks.Checked = true;
                        break;
                    case BedarfsPlan.DradaNix.TaskAssignment.Unassigned:
                            rbIncludeUnassignedTasks.Checked = true;
                        break;
                }
            }
        }

        public DradaNixPrintFilter Filter
        {
            // Each read of this getter overwrites filter fields from the controls and saves the
            // filter, so it is not a plain accessor.
            get
            {
                // With no alternate range, the earlier Period is kept; otherwise the first and
                // last day of the range become the bounds, so a range covering 3 to 9 March yields
                // a period from 3 March to 9 March.
                if (calendarInfo.AlternateSelectedDateRanges.Count > 0)
                {
                    Infragistics.Win.UltraWinSchedule.DateRange range =
                        calendarInfo.AlternateSelectedDateRanges[0];

                    m_filter.Period = new Zeitraum(
                        range.Days[0].Date,
                        range.Days[range.Days.Count - 1].Date);
                }
                m_filter.Department = Department;    
                // This cast needs a grouping entry to be selected, because the combo's items are
                // key/value pairs of the sort enum.
                m_filter.Sort = ((KeyValuePair<DradaNixReportSort, string>)this.cboGrouping.SelectedItem).Key;
                m_filter.TaskAssignmentFilter = TaskAssignment;

                m_manager.SaveFilter(m_filter);

                return m_filter;

            }

        }

        private void cboSeason_SelectedValueChanged(object sender, EventArgs e)
        {
            // If the season's period contains today, the calendar opens at the current month;
            // otherwise it opens at the month in which the season starts.
            if (this.Season.Period.ContainsDate(DateTime.Today, false))
            {
                monthCalendar.FirstMonth = this.monthCalendar.CalendarInfo.GetMonth(DateTime.Today);
            }
            else
            {
                monthCalendar.FirstMonth = this.monthCalendar.CalendarInfo.GetMonth(this.Season.Start);
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // The dialog receives the filter returned by Filter, which has already been refreshed
            // from the controls and saved before the dialog opens.
            if (DradaNixPrintSettingsDialog.ShowDialog(this.Filter) == DialogResult.OK)
            {
                TaskAssignment = this.Filter.TaskAssignmentFilter;
                m_manager.SaveFilter(this.Filter);
            }

        }


    }
}
