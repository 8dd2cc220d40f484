/*
 * Hosts the budget settings editor: the tree on the left picks a page, and the panel on the right
 * shows the matching user control, which is created on first use and kept afterwards. A single
 * ReportSettings instance, loaded in the constructor, is saved before every page switch and again
 * when the form closes. Some pages reload that instance, and others receive a grid data source
 * loaded from it. The combo box feeds the calendar, subscription prices and productions loaders,
 * and changing its selection rebuilds the current page by the same path as a tree selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;


namespace Jalbeno.Budget.Forms.BudgetSettings
{
    public partial class frmBudgetSettings : Form
    {
        /// <summary>
        /// The node fields are kept so UpdateRightControl can find the page by reference comparison
        /// with the selected node; the resource texts play no part in matching.
        /// </summary>
        private TreeNode m_treeNodePricesVisitors;
        private TreeNode m_treeNodeWeekdayMonth;
        private TreeNode m_treeNodeCalculationValues;
        private TreeNode m_treeNodePreSelling;
        private TreeNode m_treeNodePriceGroups;
        private TreeNode m_treeNodeSeatGroups;
        private TreeNode m_treeNodeSubPrices;
        private TreeNode m_treeNodeProductions;
        private TreeNode m_treeNodeActor;
        private TreeNode m_treeNodePlayType;
        private TreeNode m_treeNodeMasterData;
        private TreeNode m_treeNodeSettings;
        private TreeNode m_treeNodeCalendar;

        /// <summary>
        /// Page controls stay null until their node is first selected; after that the same instance
        /// is re-added, so a page keeps its state when the user leaves it and comes back.
        /// </summary>
        private ctrlBugetSettingsPricesVisitors m_bugetSettingsPricesVisitors;
        private ctrlBugetSettingsWeekdayMonth m_bugetSettingsWeekdayMonth;
        private ctrlBugetSettingsPreSelling m_bugetSettingsPreSelling;
        private ctrlBugetSettingsPriceGroups m_bugetSettingsPriceGroups;
        private ctrlBugetSettingsSeatGroups m_bugetSettingsSeatGroups;
        private ctrlBugetSettingsSubPrices m_bugetSettingsSubPrices;
        private ctrlBugetSettingsProductions m_bugetSettingsProductions;
        private ctrlBudgetSettingsActor m_bugetSettingsActor;
        private ctrlBugetSettingsPlayType m_bugetSettingsPlayType;
        private ctrlBugetSettingsSettings m_bugetSettingsSettings;
        private ctrlBudgetSettingCalendar m_bugetSettingsCalendar;

        /// <summary>
        /// The page currently in panel1, or null before the first page is shown.
        /// </summary>
        private Control m_aktControl;

        /// <summary>
        /// One settings object serves the whole form lifetime; the prices/visitors and
        /// weekday/month pages receive this same instance.
        /// </summary>
        private readonly ReportSettings m_reportSettings;

        public frmBudgetSettings()
        {
            // Settings are loaded before the controls, tree and combo box are built, so they hold
            // data before any page can be shown.
            this.m_reportSettings = new ReportSettings();
            this.m_reportSettings.LoadAllBudgetSettings();
            InitializeComponent();
            InitializeTreeNotes();
            InitializeComboBox();
        }

        void InitializeComboBox()
        {
            this.multiColumnComboBox.DisplayMember = "Name";
            this.multiColumnComboBox.ColumnNames = "Name";

            this.multiColumnComboBox.DataSource = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.PERF);
            // The combo box starts disabled; UpdateRightControl enables it only for the pages
            // whose loaders read its selection.
            this.multiColumnComboBox.Enabled = false;
        }

        void InitializeTreeNotes()
        {
            this.m_treeNodePricesVisitors = new TreeNode(Properties.Resources.frmBudgetSettings_PricesVisitorsNodeText);
            this.m_treeNodeWeekdayMonth = new TreeNode(Properties.Resources.frmBudgetSettings_WeekdayMonthNodeText);
            this.m_treeNodeCalculationValues = new TreeNode(Properties.Resources.frmBudgetSettings_CalculationValuesNodeText, new[] { this.m_treeNodePricesVisitors, this.m_treeNodeWeekdayMonth });
            this.m_treeNodePreSelling = new TreeNode(Properties.Resources.frmBudgetSettings_PreSellingNodeText);

            this.m_treeNodePriceGroups = new TreeNode(Properties.Resources.frmBudgetSettings_PriceGroupsNodeText);
            this.m_treeNodeSeatGroups = new TreeNode(Properties.Resources.frmBudgetSettings_SeatGroupsNodeText);
            this.m_treeNodeSubPrices = new TreeNode(Properties.Resources.frmBudgetSettings_SubscriptionPricesNodeText);
            this.m_treeNodeProductions = new TreeNode(Properties.Resources.frmBudgetSettings_ProductionsNodeText);
            this.m_treeNodeActor = new TreeNode(Properties.Resources.frmBudgetSettings_ActorNodeText);
            this.m_treeNodePlayType = new TreeNode(Properties.Resources.frmBudgetSettings_PlayTypeNodeText);
            this.m_treeNodeCalendar = new TreeNode(Properties.Resources.frmBudgetSettings_CalendarNodeText);
            this.m_treeNodeMasterData = new TreeNode(Properties.Resources.frmBudgetSettings_MasterDataNodeText, new[] { this.m_treeNodePriceGroups, this.m_treeNodeSubPrices, this.m_treeNodeProductions, this.m_treeNodeActor, this.m_treeNodePlayType, this.m_treeNodeCalendar });

            this.m_treeNodeSettings = new TreeNode(Properties.Resources.frmBudgetSettings_SettingsNodeText);

            // Only the two group nodes become roots; the nodes passed to their constructors appear
            // beneath them as children.
            this.treeView1.Nodes.AddRange(new[] { this.m_treeNodeCalculationValues, this.m_treeNodeMasterData });
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

            this.UpdateRightControl(e.Node);
        }

        private void UpdateRightControl(TreeNode e)
        {
            // Disabling first and re-enabling only in the branches that need it means leaving the
            // calendar, subscription prices or productions page disables the combo box again.
            this.multiColumnComboBox.Enabled = false;
            Control sourceProvider = null;
            ICtrlBugetSettings datafillerProvider = null;
            object datasourceProvider = null;
            // The save runs before any reload below, so the edits on the page being left are
            // written first. It also runs on combo box changes and when no node is selected.
            this.m_reportSettings.SaveAllBudgetSettings();
            // The branches are separate if statements, but the node fields are distinct
            // references, so at most one branch matches; a null node matches none and leaves the
            // panel as it is.
            if (e == this.m_treeNodePricesVisitors)
            {
                if (this.m_bugetSettingsPricesVisitors == null)
                {
                    this.m_bugetSettingsPricesVisitors = new ctrlBugetSettingsPricesVisitors();
                    this.m_bugetSettingsPricesVisitors.ReportSettings = m_reportSettings;
                }
                this.m_reportSettings.LoadAllBudgetSettings();
                sourceProvider = this.m_bugetSettingsPricesVisitors;
            }
            if (e == this.m_treeNodeWeekdayMonth)
            {
                if (this.m_bugetSettingsWeekdayMonth == null)
                {
                    this.m_bugetSettingsWeekdayMonth = new ctrlBugetSettingsWeekdayMonth();
                    this.m_bugetSettingsWeekdayMonth.BindingSource = m_reportSettings;
                }
                // This page is bound to m_reportSettings, so reloading the shared object on every
                // selection, not only on creation, refreshes what the bound boxes read.
                this.m_reportSettings.LoadAllBudgetSettings();
                sourceProvider = this.m_bugetSettingsWeekdayMonth;
            }
            if (e == this.m_treeNodePreSelling)
            {
                if (this.m_bugetSettingsPreSelling == null)
                {
                    this.m_bugetSettingsPreSelling = new ctrlBugetSettingsPreSelling();
                }
                sourceProvider = this.m_bugetSettingsPreSelling;
                datafillerProvider = this.m_bugetSettingsPreSelling;
            }
            if (e == this.m_treeNodePriceGroups)
            {
                if (this.m_bugetSettingsPriceGroups == null)
                {
                    this.m_bugetSettingsPriceGroups = new ctrlBugetSettingsPriceGroups();
                }
                sourceProvider = this.m_bugetSettingsPriceGroups;
                datafillerProvider = this.m_bugetSettingsPriceGroups;
                datasourceProvider = this.m_reportSettings.LoadPriceGroups();
            }
            if (e == this.m_treeNodeCalendar)
            {
                if (this.m_bugetSettingsCalendar == null)
                {
                    this.m_bugetSettingsCalendar = new ctrlBudgetSettingCalendar();
                }
                sourceProvider = this.m_bugetSettingsCalendar;
                datafillerProvider = this.m_bugetSettingsCalendar;
                // A null SelectedItem casts to null and is passed to the loader as null; an item
                // of another type makes the cast throw InvalidCastException.
                datasourceProvider = this.m_reportSettings.LoadCalendar((ts_DataSpielzeit)multiColumnComboBox.SelectedItem);
                this.multiColumnComboBox.Enabled = true;
            }
            if (e == this.m_treeNodeSeatGroups)
            {
                if (this.m_bugetSettingsSeatGroups == null)
                {
                    this.m_bugetSettingsSeatGroups = new ctrlBugetSettingsSeatGroups();
                }
                sourceProvider = this.m_bugetSettingsSeatGroups;
            }
            if (e == this.m_treeNodeSubPrices)
            {
                if (this.m_bugetSettingsSubPrices == null)
                {
                    this.m_bugetSettingsSubPrices = new ctrlBugetSettingsSubPrices();
                }
                sourceProvider = this.m_bugetSettingsSubPrices;
                datafillerProvider = this.m_bugetSettingsSubPrices;
                datasourceProvider = this.m_reportSettings.LoadSubPrices((ts_DataSpielzeit)multiColumnComboBox.SelectedItem);
                this.multiColumnComboBox.Enabled = true;
            }
            if (e == this.m_treeNodeProductions)
            {
                if (this.m_bugetSettingsProductions == null)
                {
                    this.m_bugetSettingsProductions = new ctrlBugetSettingsProductions();
                }
                sourceProvider = this.m_bugetSettingsProductions;
                datafillerProvider = this.m_bugetSettingsProductions;
                this.multiColumnComboBox.Enabled = true;
                datasourceProvider = this.m_reportSettings.LoadProductions((ts_DataSpielzeit)multiColumnComboBox.SelectedItem);
            }
            if (e == this.m_treeNodeActor)
            {
                if (this.m_bugetSettingsActor == null)
                {
                    this.m_bugetSettingsActor = new ctrlBudgetSettingsActor();
                }
                sourceProvider = this.m_bugetSettingsActor;
                datafillerProvider = this.m_bugetSettingsActor;
                datasourceProvider = this.m_reportSettings.LoadActors();
            }
            if (e == this.m_treeNodePlayType)
            {
                if (this.m_bugetSettingsPlayType == null)
                {
                    this.m_bugetSettingsPlayType = new ctrlBugetSettingsPlayType();
                }
                sourceProvider = this.m_bugetSettingsPlayType;
                datafillerProvider = this.m_bugetSettingsPlayType;
                datasourceProvider = this.m_reportSettings.LoadActivityType();
            }
            if (e == this.m_treeNodeSettings)
            {
                if (this.m_bugetSettingsSettings == null)
                {
                    this.m_bugetSettingsSettings = new ctrlBugetSettingsSettings();
                }
                sourceProvider = this.m_bugetSettingsSettings;
            }
            // The panel changes only when the page changes; reselecting the page already shown
            // only reloads its data.
            if (sourceProvider != null)
            {
                if (m_aktControl != sourceProvider)
                {
                    // The new page is added before the old one is removed. On the first switch
                    // m_aktControl is null, which ControlCollection.Remove ignores. Removed pages
                    // are not disposed, because the fields keep them for reuse.
                    sourceProvider.Dock = DockStyle.Fill;
                    this.panel1.Controls.Add(sourceProvider);
                    this.panel1.Controls.Remove(m_aktControl);
                    m_aktControl = sourceProvider;
                }
            }
            // The prices/visitors, weekday/month, seat groups and settings branches set no data
            // filler, and the pre-selling branch sets no data source, so none of them assign a
            // grid source here.
            if (datafillerProvider != null && datasourceProvider != null)
            {
                datafillerProvider.DataGridDataSource = datasourceProvider;
            }
        }

        private void multiColumnComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the selected tree node's page using the new combo box entry, including the
            // save step.
            this.UpdateRightControl(treeView1.SelectedNode);
        }

        private void frmBudgetSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves once more, so edits on the last page shown are written even though no further
            // page switch happens.
            this.m_reportSettings.SaveAllBudgetSettings();
        }
    }
}
