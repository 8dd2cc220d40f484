/*
 * A dialog that shows one department's data for a single day, with one tab for each
 * IDailyDepartmentView resolved from the dependency container, ordered by Sort. The constructor
 * builds the tabs, sets the day, and selects either the requested tab or the first one. It then
 * hands that view the show-columns setting, the manager, the day, and the cost units and salary
 * levels valid on that day. The toolbar buttons move the day within the manager's Period, and each
 * change refreshes the selected view. Leaving a tab or closing the form calls Save on the view
 * that was current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Forms;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public class frmDailyDepartmentDataView : Form
    {
        #region Private Fields

        private readonly DienstplanManager m_departmentManager;
        private readonly Dictionary<TabPage, IDailyDepartmentView> m_controlsDict = new Dictionary<TabPage, IDailyDepartmentView>();
        private DateTime m_day;
        private readonly ts_DataDienstplanArten.ts_CellPerShift m_showCols;
        /// <summary>
        /// Returns the items for a day; SetCostUnit flattens their cost units and filters them.
        /// </summary>
        private readonly Func<DateTime, IEnumerable<ts_DataStueck>> m_costUnitFunction;

        private IContainer components;
        private ToolStrip tsDateChanger;
        private ToolStripButton tsbtnPreviousDay;
        private ToolStripLabel tslblDay;
        private ToolStripButton tsbtnNextDay;
        private TabControl tabControl1;

        #endregion

        #region Public Constructors

        public frmDailyDepartmentDataView([NotNull]DienstplanManager departmentManager, DateTime day, ts_DataDienstplanArten.ts_CellPerShift showCols, [NotNull]Func<DateTime, IEnumerable<ts_DataStueck>> costUnitFunction, [CanBeNull, Localizable(false)]string preSelectTab = null)
        {
            Requires.NotNull(departmentManager, "departmentManager");
            m_departmentManager = departmentManager;
            m_costUnitFunction = costUnitFunction;
            m_showCols = showCols;

            InitializeComponent();

            // In the designer, stop before views are resolved from the container and tabs are
            // built.
            if (DesignUtilities.InDesignMode) return;

            var dailyDepartmentPages = from n in Dependency.ResolveAll<IDailyDepartmentView>()
                                       orderby n.Sort
                                       select n;

            foreach (var dailyDepartmentPage in dailyDepartmentPages)
            {
                // add controls
                var tabPage = new TabPage(dailyDepartmentPage.Caption) { UseVisualStyleBackColor = true };
                // Each resolved view must be a Control, or this cast throws; it fills its own tab
                // page.
                var control = (Control)dailyDepartmentPage;
                control.Dock = DockStyle.Fill;
                control.Parent = tabPage;

                // add to dict
                m_controlsDict.Add(tabPage, dailyDepartmentPage);

                // add to tabs
                tabControl1.TabPages.Add(tabPage);
            }

            Day = day;

            {
                TabPage selectedPage = null;

                // preselected tab

                if (preSelectTab != null)
                {
                    // The tab is matched by the view's full type name. When nothing matches,
                    // FirstOrDefault yields a default pair whose Key is null, so the first page is
                    // used instead.
                    var tabPage = m_controlsDict.FirstOrDefault(n => n.Value.GetType().FullName == preSelectTab);

                    if (!tabPage.IsEmpty())
                    {
                        selectedPage = tabPage.Key;
                    }
                }

                // firstpage

                if (selectedPage == null && tabControl1.TabCount > 0)
                {
                    selectedPage = tabControl1.TabPages[0];
                }

                if (selectedPage != null)
                {
                    tabControl1.SelectedTab = selectedPage;
                    // Selecting a tab in code may also raise Selected, but calling SetTabData here
                    // makes sure the first view is set up either way.
                    SetTabData();
                }
            }
        }

        #endregion

        #region Private Methods

        private void Save()
        {
            if (CurrentControl != null)
            {
                CurrentControl.Save();
            }
        }

        private IDailyDepartmentView CurrentControl
        {
            get
            {
                if (tabControl1.SelectedTab == null) return null;
                // Every tab page was added to the dictionary in the constructor, so the lookup
                // finds its view.
                return m_controlsDict[tabControl1.SelectedTab];
            }
        }

        private void SetDay(DateTime day)
        {
            // A day outside the manager's Period is ignored, so the buttons stop at the period's
            // edges and the label keeps the last valid day.
            if (!m_departmentManager.Period.ContainsDate(day)) return;

            Day = day;
        }

        #endregion

        #region Form Events

        private void tsbtnPreviousDay_Click(object sender, EventArgs e)
        {
            var day = Day.AddDays(-1);
            SetDay(day);
        }

        private void tsbtnNextDay_Click(object sender, EventArgs e)
        {
            var day = Day.AddDays(1);
            SetDay(day);
        }

        #endregion

        #region Private Propreties

        [Localizable(false)]
        private DateTime Day
        {
            get { return m_day; }
            set
            {
                m_day = value;
                // The label shows the abbreviated weekday with a dot, then the short date, both in
                // the current culture; the window title repeats it after the department name.
                tslblDay.Text = m_day.ToString("ddd.") + " " + m_day.ToShortDateString();
                Text = m_departmentManager.Department.Name + " " + tslblDay.Text;

                if (CurrentControl != null)
                {
                    SetDayData();
                }
            }
        }

        /// <summary>
        /// Gives the current view Day and the cost units and salary levels valid on it.
        /// </summary>
        private void SetDayData()
        {
            // Day is set first because the cost-unit and salary-level filters below both use it.
            CurrentControl.Day = Day;

            SetCostUnit();
            SetSalaryLevel();
        }

        private void SetSalaryLevel()
        {
            // Keeps each salary level that has at least one data entry whose valid period contains
            // Day.
            CurrentControl.SalaryLevels =
                ts_evt.BasicCache.GetData_C<ts_DataSalaryLevel_C>(ts_BasicData.Personal)
                      .Where(s => s.SalaryLevelData.Any(sd => sd.ValidPeriod.ContainsDate(Day)))
                      .ToList();
        }

        private void SetCostUnit()
        {
            // Gathers the cost units of every item returned for Day and keeps only those bookable
            // on that day.
            CurrentControl.CostUnits = m_costUnitFunction(Day)
                .SelectMany(n => n.CostUnits)
                .Where(n => n.CostUnit.BookablePeriod.ContainsDate(Day))
                .Select(x => x.CostUnit)
                .ToList();
        }

        #endregion

        /// <summary>
        /// WinForms raises Deselected on the old tab before Selected on the new one, so the old
        /// view saves before the new view is loaded.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            SetTabData();
        }

        private void SetTabData()
        {
            tabControl1.Visible = true;
            // These settings are handed over again each time a tab is selected, so every view gets
            // them before it first shows data.
            CurrentControl.ShowCols = m_showCols;
            CurrentControl.DepartmentManager = m_departmentManager;
            SetDayData();
        }

        private void tabControl1_Deselected(object sender, TabControlEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Closing saves the visible view; views on other tabs were already saved when they were
        /// deselected.
        /// </summary>
        private void frmDailyDepartmentDataView_FormClosing(object sender, FormClosingEventArgs e)
        {
            Save();
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmDailyDepartmentDataView));
            this.tsDateChanger = new ToolStrip();
            this.tsbtnPreviousDay = new ToolStripButton();
            this.tslblDay = new ToolStripLabel();
            this.tsbtnNextDay = new ToolStripButton();
            this.tabControl1 = new TabControl();
            this.tsDateChanger.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsDateChanger
            // 
            this.tsDateChanger.GripStyle = ToolStripGripStyle.Hidden;
            this.tsDateChanger.Items.AddRange(new ToolStripItem[] {
                this.tsbtnPreviousDay,
                this.tslblDay,
                this.tsbtnNextDay});
            this.tsDateChanger.Location = new Point(0, 0);
            this.tsDateChanger.Name = "tsDateChanger";
            this.tsDateChanger.Size = new Size(984, 25);
            this.tsDateChanger.TabIndex = 3;
            // 
            // tsbtnPreviousDay
            // 
            this.tsbtnPreviousDay.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnPreviousDay.Image = (Image)resources.GetObject("tsbtnPreviousDay.Image");
            this.tsbtnPreviousDay.ImageTransparentColor = Color.Magenta;
            this.tsbtnPreviousDay.Name = "tsbtnPreviousDay";
            this.tsbtnPreviousDay.Size = new Size(27, 22);
            this.tsbtnPreviousDay.Text = "<<";
            this.tsbtnPreviousDay.Click += new EventHandler(this.tsbtnPreviousDay_Click);
            // 
            // tslblDay
            // 
            this.tslblDay.Name = "tslblDay";
            this.tslblDay.Size = new Size(0, 22);
            // 
            // tsbtnNextDay
            // 
            this.tsbtnNextDay.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnNextDay.Image = (Image)resources.GetObject("tsbtnNextDay.Image");
            this.tsbtnNextDay.ImageTransparentColor = Color.Magenta;
            this.tsbtnNextDay.Name = "tsbtnNextDay";
            this.tsbtnNextDay.Size = new Size(27, 22);
            this.tsbtnNextDay.Text = ">>";
            this.tsbtnNextDay.Click += new EventHandler(this.tsbtnNextDay_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(984, 536);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.Selected += new TabControlEventHandler(this.tabControl1_Selected);
            this.tabControl1.Deselected += new TabControlEventHandler(this.tabControl1_Deselected);
            // 
            // frmDailyDepartmentDataView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 561);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tsDateChanger);
            this.MinimizeBox = false;
            this.Name = "frmDailyDepartmentDataView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.frmDailyDepartmentDataView_FormClosing);
            this.tsDateChanger.ResumeLayout(false);
            this.tsDateChanger.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
