/*
 * Three drop-down lists (season, department, production) pass their choices to the pages through
 * the ProductionPages helpers. A season change sets the production list and the season on all
 * pages. A department change sets the department. Every change ends by handing the currently
 * selected production to the pages. The pages are the IProductionPage registrations in section
 * "Department", added as tabs. The change handlers are wired after the first fill, so building the
 * view runs LoadProductions only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Dispo.Forms.Productions
{
    /// <summary>
    /// A department's information on the productions (Management): season, department and production are
    /// picked; the production pages of the section "Department" show and save what the department notes on
    /// the production (IProductionDepartmentInformationService, table ProductionDepartmentInfo).
    /// </summary>
    [ViewInfo(Name = "Department based production information", Id = "jalbeno.dispo.departmentbasedinformationview")]
    public class DepartmentBasedInformationPage : ViewBase, IProductionForm
    {
        #region fields

        /// <summary>
        /// the message service used to display the pages' messages
        /// </summary>
        private readonly IMessageService m_messageService;

        /// <summary>
        /// the production pages of the section "Department", ordered by Sort
        /// </summary>
        private readonly List<IProductionPage> m_pages;

        private ComboBox cboSeason;
        private ComboBox cboDepartment;
        private ComboBox cboProduction;
        private TabControl tabPages;
        private Button btnSave;

        #endregion

        #region constructor / deconstructor

        public DepartmentBasedInformationPage(IMessageService messageService)
        {
            m_messageService = messageService;
            Caption = "Department based production information";

            var top = new Panel { Name = "pnlTop", Dock = DockStyle.Top, Height = 32 };
            var lblSeason = new Label { Name = "lblSeason", Text = "Spielzeit", Left = 8, Top = 8, AutoSize = true };
            cboSeason = new ComboBox { Name = "cboSeason", DropDownStyle = ComboBoxStyle.DropDownList, Left = 72, Top = 4, Width = 160, DisplayMember = "Name" };
            var lblDepartment = new Label { Name = "lblDepartment", Text = "Abteilung", Left = 244, Top = 8, AutoSize = true };
            cboDepartment = new ComboBox { Name = "cboDepartment", DropDownStyle = ComboBoxStyle.DropDownList, Left = 312, Top = 4, Width = 160, DisplayMember = "Name" };
            var lblProduction = new Label { Name = "lblProduction", Text = "Produktion", Left = 484, Top = 8, AutoSize = true };
            cboProduction = new ComboBox { Name = "cboProduction", DropDownStyle = ComboBoxStyle.DropDownList, Left = 560, Top = 4, Width = 220, DisplayMember = "Originaltitel" };
            btnSave = new Button { Name = "btnSave", Text = "Speichern", Left = 792, Top = 3, Width = 100 };
            btnSave.Click += btnSave_Click;
            top.Controls.AddRange(new Control[] { lblSeason, cboSeason, lblDepartment, cboDepartment, lblProduction, cboProduction, btnSave });

            tabPages = new TabControl { Name = "tabPages", Dock = DockStyle.Fill };
            // ResolveAll is called for each new view, and AddTabs returns the list of pages it
            // placed as tabs.
            m_pages = ProductionPages.AddTabs(this, tabPages, Dependency.ResolveAll<IProductionPage>().Where(p => p.Section == "Department"));

            // Fill is added before Top so the top panel is docked first and the tabs fill the
            // rest.
            Controls.Add(tabPages);
            Controls.Add(top);
            Size = new System.Drawing.Size(900, 600);

            // Only season and production reach the pages while the view is built; the department
            // reaches them through cboDepartment_SelectedIndexChanged.
            ProductionPages.FillSeasons(cboSeason);
            ProductionPages.FillDepartments(cboDepartment);
            LoadProductions();

            cboSeason.SelectedIndexChanged += cboSeason_SelectedIndexChanged;
            cboDepartment.SelectedIndexChanged += cboDepartment_SelectedIndexChanged;
            cboProduction.SelectedIndexChanged += cboProduction_SelectedIndexChanged;
        }

        #endregion

        /// <summary>
        /// Null when no season is selected; LoadProductions passes that null on to the helpers.
        /// </summary>
        private ts_DataSpielzeit CurrentSeason
        {
            get { return cboSeason.SelectedItem as ts_DataSpielzeit; }
        }

        /// <summary>The productions of the chosen season; the pages are handed the season and the first production.</summary>
        private void LoadProductions()
        {
            ts_DataSpielzeit season = CurrentSeason;
            cboProduction.DataSource = ProductionPages.ProductionsOf(season);
            // The pages get the season before the production that ShowProduction then hands them.
            ProductionPages.ShowSeason(m_pages, season);
            ShowProduction();
        }

        private void ShowProduction()
        {
            // Null when the season has no productions.
            ProductionPages.ShowProduction(m_pages, cboProduction.SelectedItem as ts_DataStueck);
        }

        private void cboSeason_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadProductions();
        }

        private void cboDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The production is sent again after the department, so the pages receive it with the
            // new department set.
            ProductionPages.ShowDepartment(m_pages, cboDepartment.SelectedItem as ts_DataDienstplanArten);
            ShowProduction();
        }

        private void cboProduction_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowProduction();
        }

        /// <summary>Saves the pages when each of them validates its changes; a page's message is shown.</summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            ProductionPages.Save(m_pages, m_messageService);
        }
    }
}
