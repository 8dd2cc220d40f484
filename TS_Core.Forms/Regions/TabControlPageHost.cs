/*
 * Hosts pages in a TabControl, one tab per added page, and keeps a list parallel to the tab pages
 * so that the selected tab index maps to a page. SelectedPageChanged is raised from the tab
 * control's selection change, but only when that index maps to a page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Regions;

namespace Jalbeno.Core.Forms.Regions
{
    /// <summary>Shows each page of a paged view on a tab page of its own, labelled with the page's caption.</summary>
    public class TabControlPageHost : IPageHost
    {
        private readonly TabControl m_tabControl;
        private readonly List<IPage> m_pages = new List<IPage>();

        public TabControlPageHost(TabControl tabControl)
        {
            m_tabControl = tabControl;
            m_tabControl.SelectedIndexChanged += (sender, e) =>
            {
                if (SelectedPageChanged != null && SelectedPage != null)
                    SelectedPageChanged(this, EventArgs.Empty);
            };
        }

        public event EventHandler SelectedPageChanged;

        public IEnumerable<IPage> Pages
        {
            get { return m_pages; }
        }

        public IPage SelectedPage
        {
            get
            {
                int index = m_tabControl.SelectedIndex;
                // Relies on pages and tabs being added in the same order; an index outside the
                // list, such as -1 when no tab is selected, gives null.
                return index >= 0 && index < m_pages.Count ? m_pages[index] : null;
            }
        }

        public void AddPage(IPage page)
        {
            var tabPage = new TabPage(page.Caption);
            // The page's control fills its tab.
            page.PageControl.Dock = DockStyle.Fill;
            tabPage.Controls.Add(page.PageControl);
            m_pages.Add(page);
            m_tabControl.TabPages.Add(tabPage);
        }
    }
}
