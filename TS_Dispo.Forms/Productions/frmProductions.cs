using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Dispo.Forms.Productions
{
    /// <summary>
    /// The productions of a season (Management > Produktionen): the season's productions on the left, the
    /// registered production pages (<see cref="IProductionPage"/>) of the selected one as tabs, ordered by
    /// their Sort; the Department page (006) is handed the season and the department picked.
    /// </summary>
    [ViewInfo(Name = "Produktionen", Id = "jalbeno.dispo.productionsview")]
    public class frmProductions : ViewBase, IProductionForm
    {
        #region fields

        /// <summary>
        /// the message service used to display the pages' messages
        /// </summary>
        private readonly IMessageService m_messageService;

        /// <summary>
        /// the production pages, ordered by Sort
        /// </summary>
        private readonly List<IProductionPage> m_pages;

        private ComboBox cboSeason;
        private ComboBox cboDepartment;
        private ListBox lstProductions;
        private TabControl tabPages;
        private Button btnSave;

        #endregion

        #region constructor / deconstructor

        public frmProductions(IMessageService messageService)
        {
            m_messageService = messageService;
            Caption = "Produktionen";

            var top = new Panel { Name = "pnlTop", Dock = DockStyle.Top, Height = 32 };
            var lblSeason = new Label { Name = "lblSeason", Text = "Spielzeit", Left = 8, Top = 8, AutoSize = true };
            cboSeason = new ComboBox { Name = "cboSeason", DropDownStyle = ComboBoxStyle.DropDownList, Left = 80, Top = 4, Width = 240, DisplayMember = "Name" };
            var lblDepartment = new Label { Name = "lblDepartment", Text = "Abteilung", Left = 336, Top = 8, AutoSize = true };
            cboDepartment = new ComboBox { Name = "cboDepartment", DropDownStyle = ComboBoxStyle.DropDownList, Left = 404, Top = 4, Width = 160, DisplayMember = "Name" };
            btnSave = new Button { Name = "btnSave", Text = "Speichern", Left = 580, Top = 3, Width = 100 };
            btnSave.Click += btnSave_Click;
            top.Controls.AddRange(new Control[] { lblSeason, cboSeason, lblDepartment, cboDepartment, btnSave });

            lstProductions = new ListBox { Name = "lstProductions", Dock = DockStyle.Left, Width = 240, DisplayMember = "Originaltitel", IntegralHeight = false };
            tabPages = new TabControl { Name = "tabPages", Dock = DockStyle.Fill };

            m_pages = ProductionPages.AddTabs(this, tabPages, Dependency.ResolveAll<IProductionPage>());

            Controls.Add(tabPages);
            Controls.Add(lstProductions);
            Controls.Add(top);
            Size = new System.Drawing.Size(900, 600);

            ProductionPages.FillSeasons(cboSeason);
            ProductionPages.FillDepartments(cboDepartment);
            cboSeason.SelectedIndexChanged += cboSeason_SelectedIndexChanged;
            cboDepartment.SelectedIndexChanged += cboDepartment_SelectedIndexChanged;
            lstProductions.SelectedIndexChanged += lstProductions_SelectedIndexChanged;
            LoadProductions();
        }

        #endregion

        /// <summary>The production whose pages are shown.</summary>
        public ts_DataStueck CurrentProduction
        {
            get { return lstProductions.SelectedItem as ts_DataStueck; }
            set { lstProductions.SelectedItem = value == null ? null : ((List<ts_DataStueck>)lstProductions.DataSource).FirstOrDefault(p => p.SNr == value.SNr); }
        }

        /// <summary>The productions of the chosen season; the pages are handed the season.</summary>
        private void LoadProductions()
        {
            var season = cboSeason.SelectedItem as ts_DataSpielzeit;
            lstProductions.DataSource = ProductionPages.ProductionsOf(season);
            ProductionPages.ShowSeason(m_pages, season);
            ShowProduction();
        }

        /// <summary>Hands the selected production to every page.</summary>
        private void ShowProduction()
        {
            ProductionPages.ShowProduction(m_pages, CurrentProduction);
        }

        private void cboSeason_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadProductions();
        }

        private void cboDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProductionPages.ShowDepartment(m_pages, cboDepartment.SelectedItem as ts_DataDienstplanArten);
            ShowProduction();
        }

        private void lstProductions_SelectedIndexChanged(object sender, EventArgs e)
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
