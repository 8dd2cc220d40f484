using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.C1Preview;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms.Plan
{
    /// <summary>
    /// The persons reports (the registered IReports, such as the monthly time sheet RapportPrint) in one preview: the
    /// settings choose the report, the period and a department, whose persons' contracts of the period are listed to be
    /// checked. An IReport builds a C1PrintDocument, which the preview (TsDocumentPreviewView) shows as it is (PrintDocument).
    /// The chosen report's settings are saved when another is chosen and when the preview closes.
    /// </summary>
    public class PersonsReport : TSDocumentReportBase
    {
        private readonly List<IReport> m_reports;
        private readonly Panel m_control = new Panel { Dock = DockStyle.Top, Height = 340 };
        private readonly ComboBox m_reportBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DateTimePicker m_from = new DateTimePicker { Dock = DockStyle.Left, Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker m_to = new DateTimePicker { Dock = DockStyle.Left, Format = DateTimePickerFormat.Short };
        private readonly ComboBox m_departmentBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckedListBox m_contractList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "PersonDisplayValue" };
        private readonly Panel m_reportSettings = new Panel { Dock = DockStyle.Right, Width = 400 };
        private C1PrintDocument m_document;
        /// <summary>The report whose settings are loaded; null before one is chosen.</summary>
        private IReport m_loadedReport;

        public PersonsReport()
        {
            m_reports = Dependency.ResolveAll<IReport>().ToList();
            var periodPanel = new Panel { Dock = DockStyle.Top, Height = 24 };
            periodPanel.Controls.Add(m_to);
            periodPanel.Controls.Add(m_from);
            m_control.Controls.Add(m_contractList);
            m_control.Controls.Add(m_reportSettings);
            m_control.Controls.Add(m_departmentBox);
            m_control.Controls.Add(periodPanel);
            m_control.Controls.Add(m_reportBox);
            DateTime today = DateTime.Today;
            m_from.Value = new DateTime(today.Year, today.Month, 1);
            m_to.Value = m_from.Value.AddMonths(1).AddDays(-1);
            m_reportBox.Items.AddRange(m_reports.Select(r => (object)r.Name).ToArray());
            m_departmentBox.Items.AddRange(ts_evt.BasicCache.DepartmentOfCurrentUser.Cast<object>().ToArray());
            m_reportBox.SelectedIndexChanged += (sender, e) => SelectReport();
            m_departmentBox.SelectedIndexChanged += (sender, e) => LoadContracts();
            m_from.ValueChanged += (sender, e) => LoadContracts();
            m_to.ValueChanged += (sender, e) => LoadContracts();
            if (m_reports.Count > 0)
                m_reportBox.SelectedIndex = 0;
        }

        /// <summary>The reports offered.</summary>
        public IList<IReport> Reports
        {
            get { return m_reports; }
        }

        /// <summary>The report chosen; null when none is registered.</summary>
        public IReport SelectedReport
        {
            get { return m_reportBox.SelectedIndex < 0 ? null : m_reports[m_reportBox.SelectedIndex]; }
            set { m_reportBox.SelectedIndex = m_reports.IndexOf(value); }
        }

        /// <summary>The period the report is made for.</summary>
        public Zeitraum Period
        {
            get { return new Zeitraum(m_from.Value.Date, m_to.Value.Date); }
            set
            {
                m_from.Value = value.Start;
                m_to.Value = value.End;
            }
        }

        /// <summary>The department whose persons are listed.</summary>
        public ts_DataDienstplanArten Department
        {
            get { return m_departmentBox.SelectedItem as ts_DataDienstplanArten; }
            set { m_departmentBox.SelectedItem = value; }
        }

        /// <summary>The contracts of the department's persons in the period (all checked when listed).</summary>
        public IList<ts_DataPersContract> Contracts
        {
            get { return m_contractList.Items.Cast<ts_DataPersContract>().ToList(); }
        }

        /// <summary>The contracts checked: the persons the report is made for.</summary>
        public IList<ts_DataPersContract> CheckedContracts
        {
            get { return m_contractList.CheckedItems.Cast<ts_DataPersContract>().ToList(); }
        }

        /// <summary>The document of the chosen report last shown; null before.</summary>
        public override C1PrintDocument PrintDocument
        {
            get { return m_document; }
        }

        public override string Caption
        {
            get { return SelectedReport == null ? "Persons reports" : SelectedReport.Name; }
        }

        public override Control SettingsControl
        {
            get { return m_control; }
        }

        /// <summary>Builds the chosen report's document (PrintDocument) for the period and the checked contracts; false (with the reason) without a report or a person.</summary>
        public override bool CreateFilter(out string msg)
        {
            IReport report = SelectedReport;
            IList<ts_DataPersContract> contracts = CheckedContracts;
            if (report == null || contracts.Count == 0)
            {
                msg = report == null ? "No report is chosen." : "No person is chosen.";
                return false;
            }
            msg = string.Empty;
            m_document = report.GetDocument(new ReportPeriod(Period), contracts, Department == null ? string.Empty : Department.ToString());
            return true;
        }

        protected override void OnBeforePreviewClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (m_loadedReport != null)
                m_loadedReport.SaveSettings();
        }

        protected override TsDocument CreateDocument()
        {
            return new TsDocument();
        }

        private void SelectReport()
        {
            m_reportSettings.Controls.Clear();
            IReport report = SelectedReport;
            if (m_loadedReport != null)
                m_loadedReport.SaveSettings();
            m_loadedReport = report;
            report.LoadSettings();
            if (report.SettingsControl != null)
            {
                report.SettingsControl.Dock = DockStyle.Fill;
                m_reportSettings.Controls.Add(report.SettingsControl);
            }
        }

        private void LoadContracts()
        {
            m_contractList.Items.Clear();
            ts_DataDienstplanArten department = Department;
            if (department == null || m_from.Value.Date > m_to.Value.Date)
                return;
            var contracts = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter { Department = department, Period = Period, OnlyMainDepartment = false });
            contracts.LoadPersonen();
            foreach (ts_DataPersContract contract in contracts)
                m_contractList.Items.Add(contract, true);
        }
    }
}
