using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Forms
{
    /// <summary>
    /// The search pane of the persons view: a search text, a tree of the contact categories and
    /// the list of the contacts they select. Choosing a contact raises AdressDataChanged.
    /// </summary>
    public partial class ctrlAddressfilter : UserControl
    {
        /// <summary>Which nodes the tree offers.</summary>
        public enum TreeFilter
        {
            All
        }

        private readonly Addressfilter m_filter = new Addressfilter();
        private string m_activeNode = string.Empty;
        private bool m_loading;

        public event EventHandler AdressDataChanged;

        public ctrlAddressfilter()
        {
            InitializeComponent();
        }

        public Addressfilter.DisplayFilter ActiveDisplayFilter
        {
            get { return m_filter.Display; }
            set { m_filter.Display = value; }
        }

        public TreeFilter ActiveTreeFilter { get; set; }

        /// <summary>The name of the selected tree node (a contact category's id; empty for all).</summary>
        public string ActiveNode
        {
            get { return m_activeNode; }
            set
            {
                m_activeNode = value ?? string.Empty;
                TreeNode[] nodes = tvFilter.Nodes.Find(m_activeNode, true);
                if (nodes.Length > 0)
                    tvFilter.SelectedNode = nodes[0];
            }
        }

        /// <summary>The chosen contact; null when none is chosen.</summary>
        public ts_DataPersonal Data
        {
            get { return lstContacts.SelectedItem as ts_DataPersonal; }
        }

        /// <summary>Fills the tree (once) and the contact list again, keeping the chosen contact.</summary>
        public void LoadData()
        {
            m_loading = true;
            try
            {
                if (tvFilter.Nodes.Count == 0)
                {
                    TreeNode root = tvFilter.Nodes.Add(string.Empty, Properties.Resources.Bereich_All);
                    foreach (ts_DataContactCategory category in ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.ContactCategory).OrderBy(c => c.Name))
                    {
                        root.Nodes.Add(category.ContactCategoryID.ToString(CultureInfo.InvariantCulture), category.Name).Tag = category;
                    }
                    root.Expand();
                    ActiveNode = m_activeNode;
                    if (tvFilter.SelectedNode == null)
                        tvFilter.SelectedNode = root;
                }
                ts_DataPersonal current = Data;
                m_filter.Text = txtSearch.Text.Trim();
                m_filter.Category = tvFilter.SelectedNode == null ? null : tvFilter.SelectedNode.Tag as ts_DataContactCategory;
                var contacts = m_filter.GetData();
                lstContacts.DataSource = contacts;
                lstContacts.SelectedItem = current == null ? null : contacts.FirstOrDefault(p => p.PersNr == current.PersNr);
            }
            finally
            {
                m_loading = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignUtilities.InDesignMode)
                LoadData();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // The list follows the text once typing pauses.
            timerSearch.Stop();
            timerSearch.Start();
        }

        private void timerSearch_Tick(object sender, EventArgs e)
        {
            timerSearch.Stop();
            LoadData();
        }

        private void tvFilter_AfterSelect(object sender, TreeViewEventArgs e)
        {
            m_activeNode = e.Node.Name;
            if (!m_loading)
                LoadData();
        }

        private void lstContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_loading && Data != null && AdressDataChanged != null)
                AdressDataChanged(this, EventArgs.Empty);
        }
    }
}
