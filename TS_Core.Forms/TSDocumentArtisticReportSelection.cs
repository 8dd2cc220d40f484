/*
 * Wraps all registered artistic reports in one report. A combo box picks the report, two date
 * pickers give the period, and the chosen report's own settings control is shown below them.
 * Choosing a report or changing the start date passes the period and the season of the start date
 * to that report. CreateFilter passes the period again and delegates the filtering, and
 * CreateDocument delegates creating the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// The artistic reports (the registered ITSDocumentArtisticReport) in one preview: the settings choose the
    /// report (by area and caption) and the period, below them stand the chosen report's own settings. The
    /// season of the period's start is handed to the report when the period changes.
    /// </summary>
    public class TSDocumentArtisticReportSelection : TSDocumentReportBase
    {
        private readonly List<ITSDocumentArtisticReport> m_reports;
        private readonly Panel m_control = new Panel { Dock = DockStyle.Top, Height = 250 };
        private readonly ComboBox m_reportBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DateTimePicker m_from = new DateTimePicker { Dock = DockStyle.Left, Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker m_to = new DateTimePicker { Dock = DockStyle.Left, Format = DateTimePickerFormat.Short };
        private readonly Panel m_reportSettings = new Panel { Dock = DockStyle.Fill, AutoScroll = true };

        public TSDocumentArtisticReportSelection()
        {
            // Every report is cast to TSDocumentReportBase for its caption, settings, filter and
            // document; ordering by area and then caption fixes the list order that the combo box
            // indices follow.
            m_reports = Dependency.ResolveAll<ITSDocumentArtisticReport>()
                .OrderBy(r => r.Area).ThenBy(r => ((TSDocumentReportBase)r).Caption).ToList();
            var periodPanel = new Panel { Dock = DockStyle.Top, Height = 24 };
            periodPanel.Controls.Add(m_to);
            periodPanel.Controls.Add(m_from);
            m_control.Controls.Add(m_reportSettings);
            m_control.Controls.Add(periodPanel);
            m_control.Controls.Add(m_reportBox);
            DateTime today = DateTime.Today;
            // The default period runs from the first of the current month to the day before the
            // same date a year later, for example 1 March to 28 or 29 February.
            m_from.Value = new DateTime(today.Year, today.Month, 1);
            m_to.Value = m_from.Value.AddYears(1).AddDays(-1);
            m_reportBox.Items.AddRange(m_reports.Select(r => (object)(r.Area + ": " + ((TSDocumentReportBase)r).Caption)).ToArray());
            m_reportBox.SelectedIndexChanged += (sender, e) => SelectReport();
            m_from.ValueChanged += (sender, e) => OnPeriodChanged();
            // Selecting the first entry raises SelectedIndexChanged, which shows its settings and
            // passes the period to it.
            if (m_reports.Count > 0)
                m_reportBox.SelectedIndex = 0;
        }

        /// <summary>The reports offered.</summary>
        public IList<ITSDocumentArtisticReport> Reports
        {
            get { return m_reports; }
        }

        /// <summary>The report chosen; null when none is registered.</summary>
        public ITSDocumentArtisticReport SelectedReport
        {
            // The combo index and the list index coincide because the items were added in list
            // order.
            get { return m_reportBox.SelectedIndex < 0 ? null : m_reports[m_reportBox.SelectedIndex]; }
            // A report that is not in the list gives index -1, which clears the choice.
            set { m_reportBox.SelectedIndex = m_reports.IndexOf(value); }
        }

        /// <summary>Chooses the registered report of the type.</summary>
        public void Select(Type reportType)
        {
            // Matches the exact runtime type only, not derived types; when none matches, the
            // choice is cleared.
            SelectedReport = m_reports.FirstOrDefault(r => r.GetType() == reportType);
        }

        /// <summary>The period the report is made for.</summary>
        public Zeitraum Period
        {
            // The times of day are dropped from both dates.
            get { return new Zeitraum(m_from.Value.Date, m_to.Value.Date); }
            set
            {
                // Changing the start raises its ValueChanged, which passes the period to the
                // report.
                m_from.Value = value.Start;
                m_to.Value = value.End;
            }
        }

        public override string Caption
        {
            get { return SelectedReport == null ? "Reports" : ((TSDocumentReportBase)SelectedReport).Caption; }
        }

        public override Control SettingsControl
        {
            get { return m_control; }
        }

        public override bool CreateFilter(out string msg)
        {
            ITSDocumentArtisticReport report = SelectedReport;
            if (report == null)
            {
                msg = "No report is chosen.";
                return false;
            }
            // The period is passed again so that the report uses the current dates even when no
            // change was handled before.
            report.Period = Period;
            return ((TSDocumentReportBase)report).CreateFilter(out msg);
        }

        protected override TsDocument CreateDocument()
        {
            return ((TSDocumentReportBase)SelectedReport).GetDocument();
        }

        private void SelectReport()
        {
            // Removes the previous report's settings before adding those of the new one.
            m_reportSettings.Controls.Clear();
            Control settings = ((TSDocumentReportBase)SelectedReport).SettingsControl;
            if (settings != null)
            {
                settings.Dock = DockStyle.Top;
                m_reportSettings.Controls.Add(settings);
            }
            OnPeriodChanged();
        }

        private void OnPeriodChanged()
        {
            ITSDocumentArtisticReport report = SelectedReport;
            if (report == null)
                return;
            report.Period = Period;
            // The season is looked up from the start date; when no season is found,
            // OnSeasonChanged is not called.
            ts_DataSpielzeit season = ts_DataSpielzeit_C.GetSeasonFromDate(m_from.Value.Date);
            if (season != null)
                report.OnSeasonChanged(season);
        }
    }
}
