/*
 * The view is opened with a configuration whose property bag holds "tourid". Configure looks that
 * tour up and closes the view when none is found; otherwise it fills the labels, the contract list
 * and the bonus grid once from m_tour. The nested ViewNameGenerator builds the view's name from
 * the same key. The bonus button passes m_tour to the command service under the key "tour", and
 * nothing is reloaded afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Tours;

namespace Jalbeno.Dispo.Forms.Tours
{
    /// <summary>
    /// The details of a tour (opened by the TourManager with its "tourid"): title, dates, status, owner group and cost
    /// unit, the contracts of its staff and its bonuses; a button writes the bonuses' default values into the duty
    /// rosters of the tour's contracts (030's command jalbeno.perso.createdefaultbonusesfortourcontractscommand).
    /// </summary>
    [ViewInfo(Name = "Tour", Id = "jalbeno.dispo.tourdetailsview")]
    public class TourDetailsView : ViewBase, IConfigurable<IViewConfiguration>
    {
        /// <summary>Names the view by its tour ("jalbeno.dispo.tourdetailsview:12"), so a tour's details open once.</summary>
        public class ViewNameGenerator : IViewNameGenerator
        {
            public string GetViewName(IViewConfiguration configuration)
            {
                // A missing key leaves tourId null, and appending null adds nothing, so the name
                // then ends in a bare colon, as in "jalbeno.dispo.tourdetailsview:".
                object tourId;
                configuration.PropertyBag.TryGetValue("tourid", out tourId);
                return configuration.Id + ":" + tourId;
            }
        }

        #region fields

        private readonly ICommandService m_commandService;

        /// <summary>
        /// Null until Configure finds the tour; ShowTour and the bonus button both read it.
        /// </summary>
        private ts_DataTour m_tour;

        private Label lblTitle;
        private Label lblPeriod;
        private Label lblStatus;
        private Label lblOwnerGroup;
        private Label lblCostUnit;
        private ListBox lstContracts;
        private DataGridView dgvBonuses;
        private Button btnCreateBonuses;

        #endregion

        #region constructor / deconstructor

        public TourDetailsView(ICommandService commandService)
        {
            m_commandService = commandService;

            var top = new Panel { Name = "pnlTop", Dock = DockStyle.Top, Height = 140 };
            // Uses the view's own font family at 11 points, bold.
            lblTitle = new Label { Name = "lblTitle", Left = 8, Top = 8, AutoSize = true, Font = new System.Drawing.Font(Font.FontFamily, 11f, System.Drawing.FontStyle.Bold) };
            lblPeriod = new Label { Name = "lblPeriod", Left = 8, Top = 36, AutoSize = true };
            lblStatus = new Label { Name = "lblStatus", Left = 8, Top = 56, AutoSize = true };
            lblOwnerGroup = new Label { Name = "lblOwnerGroup", Left = 8, Top = 76, AutoSize = true };
            lblCostUnit = new Label { Name = "lblCostUnit", Left = 8, Top = 96, AutoSize = true };
            btnCreateBonuses = new Button { Name = "btnCreateBonuses", Text = "Zulagen in Dienstpläne eintragen", Left = 400, Top = 8, Width = 220 };
            btnCreateBonuses.Click += btnCreateBonuses_Click;
            top.Controls.AddRange(new Control[] { lblTitle, lblPeriod, lblStatus, lblOwnerGroup, lblCostUnit, btnCreateBonuses });

            // Contracts go in the left panel and bonuses in the right. In each panel the Fill
            // control is added before its Top label so the label is docked above it.
            var split = new SplitContainer { Name = "scContractsBonuses", Dock = DockStyle.Fill };
            lstContracts = new ListBox { Name = "lstContracts", Dock = DockStyle.Fill, IntegralHeight = false };
            split.Panel1.Controls.Add(lstContracts);
            split.Panel1.Controls.Add(new Label { Name = "lblContracts", Text = "Verträge", Dock = DockStyle.Top });
            dgvBonuses = new DataGridView
            {
                Name = "dgvBonuses", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false
            };
            dgvBonuses.Columns.Add(new DataGridViewTextBoxColumn { Name = "Bonus", HeaderText = "Zulage", Width = 200 });
            dgvBonuses.Columns.Add(new DataGridViewTextBoxColumn { Name = "DefaultValue", HeaderText = "Standardwert", Width = 100 });
            split.Panel2.Controls.Add(dgvBonuses);
            split.Panel2.Controls.Add(new Label { Name = "lblBonuses", Text = "Zulagen", Dock = DockStyle.Top });

            Controls.Add(split);
            Controls.Add(top);
            Size = new System.Drawing.Size(900, 600);
        }

        #endregion

        /// <summary>The tour whose details are shown.</summary>
        public ts_DataTour Tour
        {
            get { return m_tour; }
        }

        /// <summary>Loads the tour of the "tourid"; a view without a tour closes.</summary>
        public void Configure(IViewConfiguration configuration)
        {
            object tourId;
            if (configuration.PropertyBag.TryGetValue("tourid", out tourId))
            {
                // Accepts an int or a numeric string such as "12"; a value that cannot be
                // converted throws instead of closing the view.
                int id = Convert.ToInt32(tourId, CultureInfo.InvariantCulture);
                // The tour is picked by TourID from the tours that a new TourFilter selects.
                m_tour = new ts_DataTour_C(ts_evt.aktConnection, new TourFilter()).FirstOrDefault(t => t.TourID == id);
            }
            // A missing key and an unknown ID both end here. Returning after Close keeps ShowTour
            // from ever running with a null tour.
            if (m_tour == null)
            {
                Close(true);
                return;
            }
            ShowTour();
        }

        private void ShowTour()
        {
            // The view's caption is the tour title.
            Caption = m_tour.Title;
            lblTitle.Text = m_tour.Title;
            lblPeriod.Text = m_tour.StartDate.ToShortDateString() + " - " + m_tour.EndDate.ToShortDateString();
            lblStatus.Text = "Status: " + m_tour.Status;
            lblOwnerGroup.Text = "Besitzergruppe: " + (m_tour.Gruppe == null ? string.Empty : m_tour.Gruppe.Name);
            lblCostUnit.Text = "Kostenträger: " + m_tour.CostUnit;
            lstContracts.Items.Clear();
            foreach (ts_DataTourContract contract in m_tour.TourContracts)
                lstContracts.Items.Add(contract.Contract);
            dgvBonuses.Rows.Clear();
            foreach (ts_DataTourBonus bonus in m_tour.TourBonues)
                dgvBonuses.Rows.Add(bonus.Bonus == null ? string.Empty : bonus.Bonus.Name, bonus.DefaultValue);
        }

        private void btnCreateBonuses_Click(object sender, EventArgs e)
        {
            // The command is run by its id with the tour in the argument dictionary; this view's
            // grids are not refreshed afterwards.
            m_commandService.ExecuteCommand("jalbeno.perso.createdefaultbonusesfortourcontractscommand", new Dictionary<string, object> { { "tour", m_tour } });
        }
    }
}
