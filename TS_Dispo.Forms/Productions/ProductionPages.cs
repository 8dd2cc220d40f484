using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Chor.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Dispo.Forms.Productions
{
    /// <summary>
    /// What the production views share: the season picker (the current season chosen), the productions of a season and
    /// the production pages (IProductionPage) shown as tabs, handed the production and saved together.
    /// </summary>
    internal static class ProductionPages
    {
        /// <summary>Fills the picker with the seasons and chooses the current one (or the one fitting best).</summary>
        public static void FillSeasons(ComboBox cboSeason)
        {
            List<ts_DataSpielzeit> seasons = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Seasons).Where(s => s.SpzNr != 0).ToList();
            cboSeason.DataSource = seasons;
            ts_DataSpielzeit current = ts_DataSpielzeit_C.GetCurrentOrBesetFittingSeason();
            cboSeason.SelectedItem = current == null ? null : seasons.FirstOrDefault(s => s.SpzNr == current.SpzNr);
        }

        /// <summary>Fills the picker with the departments, none chosen.</summary>
        public static void FillDepartments(ComboBox cboDepartment)
        {
            cboDepartment.DataSource = ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.Departments).ToList();
            cboDepartment.SelectedIndex = -1;
        }

        /// <summary>Hands the season to the Department pages (006), which save their notes before it changes.</summary>
        public static void ShowSeason(IEnumerable<IProductionPage> pages, ts_DataSpielzeit season)
        {
            foreach (DepartmentInfoProductionPage page in pages.OfType<DepartmentInfoProductionPage>())
                page.CurrentSeason = season;
        }

        /// <summary>Hands the department to the Department pages (006), whose cast and notes are the department's.</summary>
        public static void ShowDepartment(IEnumerable<IProductionPage> pages, ts_DataDienstplanArten department)
        {
            foreach (DepartmentInfoProductionPage page in pages.OfType<DepartmentInfoProductionPage>())
                page.CurrentDepartment = department;
        }

        /// <summary>The productions of the season; none without a season.</summary>
        public static List<ts_DataStueck> ProductionsOf(ts_DataSpielzeit season)
        {
            return season == null
                ? new List<ts_DataStueck>()
                : new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Season = season }).ToList();
        }

        /// <summary>The pages ordered by Sort, each in a tab of its own, with the form as their ProductionForm.</summary>
        public static List<IProductionPage> AddTabs(IProductionForm form, TabControl tabPages, IEnumerable<IProductionPage> pages)
        {
            List<IProductionPage> ordered = pages.OrderBy(p => p.Sort).ToList();
            foreach (IProductionPage page in ordered)
            {
                page.ProductionForm = form;
                var tab = new TabPage(page.Caption) { Name = "tab" + page.GetType().Name };
                Control control = page.ProductionControl;
                control.Dock = DockStyle.Fill;
                tab.Controls.Add(control);
                tabPages.TabPages.Add(tab);
            }
            return ordered;
        }

        /// <summary>Hands the production to every page, which shows it anew.</summary>
        public static void ShowProduction(IEnumerable<IProductionPage> pages, ts_DataStueck production)
        {
            foreach (IProductionPage page in pages)
            {
                page.CurrentProduction = production;
                page.RefreshData();
            }
        }

        /// <summary>Saves the pages when each of them validates its changes; a page's message is shown.</summary>
        public static void Save(IList<IProductionPage> pages, IMessageService messageService)
        {
            if (!pages.All(p => p.ValidateChanges()))
                return;

            foreach (IProductionPage page in pages)
            {
                string message;
                if (!page.Save(out message))
                    messageService.ShowError(message);
                else if (!string.IsNullOrEmpty(message))
                    messageService.ShowInformation(message);
            }
        }
    }
}
