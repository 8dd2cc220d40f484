/*
 * Builds a modal options form from every options page that the dependency container resolves. A
 * tree of categories and page captions sits on the left, and the control of the selected page
 * fills the rest. Settings load once while the form is built and save only through the OK button,
 * so Cancel or closing the form saves nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.InversionOfControl;

namespace Jalbeno.Core.Forms.Views
{
    /// <summary>
    /// The program's options: the registered options pages (IOptionsPage) under their category, ordered by
    /// OrderIndex, the chosen page's control beside them. The pages load their settings when the dialog opens
    /// and save them on OK.
    /// </summary>
    public class OptionsDialog : Form
    {
        private readonly TreeView m_tvPages = new TreeView { Name = "tvPages", Dock = DockStyle.Left, Width = 220, HideSelection = false };
        private readonly Panel m_pnlPage = new Panel { Name = "pnlPage", Dock = DockStyle.Fill, AutoScroll = true };
        private readonly List<IOptionsPage> m_pages;

        public OptionsDialog()
        {
            Text = "Options";
            ClientSize = new Size(820, 560);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            var btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            // Docking runs from the last control in the collection to the first. The button strip
            // therefore takes the bottom, the tree takes the left, and the panel, added first,
            // fills what remains.
            Controls.AddRange(new Control[] { m_pnlPage, m_tvPages, buttons });
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            // Sorting by category before grouping matters because GroupBy keeps first-appearance
            // order. The result is categories in alphabetical order, each with its pages in
            // OrderIndex order.
            m_pages = Dependency.ResolveAll<IOptionsPage>().OrderBy(p => p.Category).ThenBy(p => p.OrderIndex).ToList();
            foreach (IGrouping<string, IOptionsPage> category in m_pages.GroupBy(p => p.Category))
            {
                TreeNode categoryNode = m_tvPages.Nodes.Add(category.Key);
                foreach (IOptionsPage page in category)
                {
                    categoryNode.Nodes.Add(new TreeNode(page.PageCaption) { Tag = page });
                }
            }
            m_tvPages.ExpandAll();
            // A category node has no Tag, so selecting it shows the first page under it.
            m_tvPages.AfterSelect += (sender, e) => ShowPage(e.Node.Tag as IOptionsPage ?? (e.Node.Nodes.Count > 0 ? (IOptionsPage)e.Node.Nodes[0].Tag : null));
            // The OK button's DialogResult closes the form only after this handler runs, so the
            // settings are saved before ShowDialog returns.
            btnOk.Click += (sender, e) => SaveSettings();

            foreach (IOptionsPage page in m_pages)
            {
                page.LoadSettings();
            }
            // Every category node has at least one page because it comes from a non-empty group.
            // Setting SelectedNode raises AfterSelect, which shows that first page.
            if (m_tvPages.Nodes.Count > 0)
            {
                m_tvPages.SelectedNode = m_tvPages.Nodes[0].Nodes[0];
            }
        }

        /// <summary>The pages the dialog shows, in the order shown.</summary>
        public IList<IOptionsPage> Pages
        {
            get { return m_pages; }
        }

        /// <summary>Shows the page's control (none for null).</summary>
        public void ShowPage(IOptionsPage page)
        {
            // Clear detaches the previous page's control without disposing it, so the same control
            // can be shown again when its node is reselected.
            m_pnlPage.Controls.Clear();
            Control control = page == null ? null : page.OptionsControl as Control;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                m_pnlPage.Controls.Add(control);
            }
        }

        /// <summary>Saves the settings of every page.</summary>
        public void SaveSettings()
        {
            foreach (IOptionsPage page in m_pages)
            {
                page.SaveSettings();
            }
        }
    }
}
