/*
 * Builds a tree with one node per year and, under each, week (KW) or month nodes, each tagged with
 * its Zeitraum, from the range passed to InitData. Selecting a node stores its period and raises
 * YearChanged and then PeriodChanged. InKw is read only while InitData runs, so it must be set
 * before that call. m_year holds the year of the last published period, so YearChanged fires only
 * when the year actually changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms
{
    /// <summary>
    /// Steuer-Element zum Auswählen des gewünschten Scanberichtszeitraumes (Je nach Property "InKW": nach Jahr und
    /// Kalenderwochen - oder nach Jahr und Monat." Beim Aufruf muss die Methode InitData aufgerufen werden, die den
    /// steuerelement mit den benötigten Daten füllt.
    /// </summary>
    public class tsCtrlSelectYearKW : UserControl
    {
        #region "Objekt-Variablen"
        private bool m_allowYearSeasonSelection = false;
        /// <summary>
        /// Starts at 0, which no DateTime year equals, so the first tagged selection always raises
        /// YearChanged.
        /// </summary>
        private int m_year = 0;
        private bool m_inKw = true;
        /// <summary>
        /// Covers only the moment of construction; it is replaced only when a node that has a Tag
        /// gets selected.
        /// </summary>
        private Zeitraum m_CurrentPeriod = new Zeitraum(DateTime.Now, DateTime.Now);
        private System.ComponentModel.IContainer components;
        private Label lblMonat;
        private TreeView trvSelect;
        #endregion

        #region "Events"
        /// <summary>
        /// Wird ausgelöst, wenn sich der gewählte Zeitraum ändert.
        /// </summary>
        public event PeriodChangedEventHandler PeriodChanged;
        /// <summary>
        /// Wird ausgelöst, wenn sich das Jahr des gewählten Zeitraumes ändert.
        /// </summary>
        public event YearChangedEventHandler YearChanged;
        #endregion

        #region "Constructor"
        /// <summary>
        /// Konstruktor
        /// </summary>
        public tsCtrlSelectYearKW()
        {
            InitializeComponent();
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// True: zwischen Wochen (KW) und Monaten wählen (Hängt von der Berichtsart ab). False: Monate 
        /// </summary>
        public bool InKw
        {
            get { return this.m_inKw; }
            set { this.m_inKw = value; }
        }

        /// <summary>
        /// Gibt den aktuell gewählten Zeitraum zurück
        /// </summary>
        public Zeitraum CurrentPeriod
        {
            get { return m_CurrentPeriod; }
        }

        /// <summary>
        /// Legt fest, ob Zeitraumsschritte eingeleitet werden können (z.B.: Merke letzte Auswahl "Frühling" und gehe im
        /// nächsten Jahr sofort wieder dahin)
        /// </summary>
        public bool AllowYearSeasonSelection
        {
            get { return m_allowYearSeasonSelection; }
            set { m_allowYearSeasonSelection = value; }
        }

        public override string Text
        {
            get { return this.lblMonat.Text; }
            // A null assignment is stored as an empty string, so the getter never returns null.
            set { this.lblMonat.Text = value == null ? String.Empty : value; }
        }

        #endregion

        #region "Public Methods"
        /// <summary>
        /// Initialisiert das User Control.
        /// </summary>
        public void InitData(Zeitraum complete)
        {
            // Updates are suspended for the whole rebuild. EndUpdate at the end must stay paired
            // with this call.
            this.trvSelect.BeginUpdate();
            this.trvSelect.Nodes.Clear();

            TreeNode tnTodayParent = new TreeNode();

            int jahr = complete.Start.Year;

            if(this.m_inKw)
            {
                // A December start date can already fall in week 1 of the following year. In that
                // case the start year gets no node, and week listing begins in the next year.
                if(complete.Start.Month == 12 && ts_DateTime.GetKWfromDate(complete.Start) == 1)
                {
                    jahr++;
                }
            }

            for(int i = jahr; i <= complete.End.Year; i++)
            {
                TreeNode tnJahr = new TreeNode(i.ToString());

                if(this.m_inKw)
                {
                    int kws = ts_DateTime.GetKWCount(i);

                    int start = 1;

                    // This holds only when the start year was not skipped. A skipped year moves
                    // the loop on, so the first year lists from week 1.
                    if(i == complete.Start.Year)
                    {
                        // The week number is interpreted within year i. If that week's Monday lies
                        // after the start date, the date belongs to the previous year's last week,
                        // and listing falls back to week 1.
                        start = ts_DateTime.GetKWfromDate(complete.Start);
                        // An early January date can still belong to the previous year's last week.
                        if(ts_DateTime.GetKWMonday(i, start) > complete.Start)
                        {
                            start = 1;
                        }
                    }

                    for(int j = start; j <= kws; j++)
                    {
                        DateTime firstDayOfWeek = ts_DateTime.GetKWMonday(i, j);
                        Zeitraum periodKw = new Zeitraum(firstDayOfWeek, firstDayOfWeek.AddDays(6));
                        TreeNode tnKw;
                        // Narrow trees show only the week's start date; wider ones show the
                        // start-end range.
                        if(this.trvSelect.Width < 200)
                        {
                            tnKw = new TreeNode(String.Format("{0}   ({1:d})", j, periodKw.Start));
                        }
                        else
                        {
                            tnKw = new TreeNode(String.Format("{0}   ({1:d}-{2:d})", j, periodKw.Start, periodKw.End));
                        }
                        tnKw.Tag = periodKw;
                        tnJahr.Nodes.Add(tnKw);

                        // If several nodes contain today, the last one added wins.
                        if(periodKw.ContainsDate(DateTime.Today, false))
                        {
                            tnTodayParent = tnKw;
                        }
                    }
                }
                else
                {
                    // Month mode always lists all twelve months of each year, whatever the range's
                    // start and end months are.
                    for(int j = 1; j <= 12; j++)
                    {
                        DateTime month = new DateTime(i, j, 1);
                        TreeNode tnMonat = new TreeNode(String.Format("{0:MMMM}", month));
                        Zeitraum periodMonth = new Zeitraum(month, ts_DateTime.GetLastDayInMonth(i, j));
                        tnMonat.Tag = periodMonth;
                        tnJahr.Nodes.Add(tnMonat);

                        if(periodMonth.ContainsDate(DateTime.Today, false))
                        {
                            tnTodayParent = tnMonat;
                        }
                    }
                }

                // The year node carries the full calendar year. This period is published only when
                // year selection is allowed, or when the year has no children.
                tnJahr.Tag = new Zeitraum(new DateTime(i, 1, 1), new DateTime(i, 12, 31));

                this.trvSelect.Nodes.Add(tnJahr);

                // Only the current calendar year is expanded. Other years stay collapsed.
                if(i == DateTime.Now.Year)
                {
                    this.trvSelect.Nodes[this.trvSelect.Nodes.Count - 1].Expand();
                }
            }

            // Setting SelectedNode raises AfterSelect, so InitData itself publishes PeriodChanged
            // and possibly YearChanged. Without a node for today, the first child of the first
            // year is selected, and nothing is selected if the tree is empty.
            if(tnTodayParent.TreeView != null)
            {
                this.trvSelect.SelectedNode = tnTodayParent;
            }
            else if(tnTodayParent.TreeView == null && this.trvSelect.Nodes.Count > 0 && this.trvSelect.Nodes[0].Nodes.Count > 0)
            {
                this.trvSelect.SelectedNode = this.trvSelect.Nodes[0].Nodes[0];
            }

            this.trvSelect.EndUpdate();
        }
        #endregion

        #region "Events"
        /// <summary>
        /// Feuert den PeriodChanged-Event
        /// </summary>
        private void trvSelect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // When year selection is disallowed, a year node with children redirects the selection
            // to its first child. That reassignment raises AfterSelect again for the child. The
            // return prevents the year's own period from being published.
            if(!m_allowYearSeasonSelection)
            {
                if(e.Node.Level == 0 && e.Action != TreeViewAction.Collapse && e.Node.Nodes.Count > 0)
                {
                    e.Node.TreeView.SelectedNode = e.Node.Nodes[0];
                    return;
                }
            }

            // Nodes without a Tag change neither the stored period nor the events.
            if(e.Node.Tag != null)
            {
                this.m_CurrentPeriod = (Zeitraum)e.Node.Tag;

                // YearChanged is raised before PeriodChanged and carries 1 Jan to 31 Dec of the
                // new year. For example, moving from KW 52 of 2023 to KW 1 of 2024 raises both
                // events.
                if(this.m_year != this.m_CurrentPeriod.Start.Year)
                {
                    this.m_year = this.m_CurrentPeriod.Start.Year;
                    if(YearChanged != null)
                    {
                        YearChanged(this, new PeriodChangedEventArgs(new Zeitraum(new DateTime(m_year, 1, 1), new DateTime(m_year, 12, 31))));
                    }
                }

                if(PeriodChanged != null)
                {
                    PeriodChanged(this, new PeriodChangedEventArgs(this.m_CurrentPeriod));
                }
            }
        }
        #endregion

        #region "Windows Form Designer - Dispose Methodes"
        /// <summary>
        /// Alle verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal. base.Dispose then releases the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Windows Form Designer generierter Code"
        /// <summary>
        /// Both delegates take PeriodChangedEventArgs, so YearChanged handlers receive a whole-year
        /// period.
        /// </summary>
        public delegate void PeriodChangedEventHandler(object sender, PeriodChangedEventArgs e);
        public delegate void YearChangedEventHandler(object sender, PeriodChangedEventArgs e);

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tsCtrlSelectYearKW));
            this.lblMonat = new System.Windows.Forms.Label();
            this.trvSelect = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // lblMonat
            // 
            this.lblMonat.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblMonat, "lblMonat");
            this.lblMonat.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblMonat.Name = "lblMonat";
            // 
            // trvSelect
            // 
            this.trvSelect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.trvSelect, "trvSelect");
            this.trvSelect.HideSelection = false;
            this.trvSelect.ItemHeight = 15;
            this.trvSelect.Name = "trvSelect";
            this.trvSelect.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvSelect_AfterSelect);
            // 
            // tsCtrlSelectYearKW
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.trvSelect);
            this.Controls.Add(this.lblMonat);
            this.Name = "tsCtrlSelectYearKW";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
