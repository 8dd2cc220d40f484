/*
 * Lets the user choose which dashboard views appear on the start page and whether that page shows
 * at startup. The constructor resolves the view service and the displayable view providers, and
 * the grid is set up before any data arrives. Setting Options builds one row per provider and
 * binds the grid to them. Reading Options commits any pending edit and turns the rows back into
 * hidden and visible id lists. The third column is unbound: it shows a link for configurable
 * providers, and clicking it opens that provider's configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Jalbeno.Core.Dashboard;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Wpf.Properties;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using C1.Win.C1FlexGrid;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Core.Wpf.Dashboard
{
    public partial class StartPageOptionsControl : UserControl
    {
        private readonly IDashboardViewService m_dashboardViewService;
        /// <summary>
        /// The Where filter is not materialized, so IsViewDisplayable is checked again each time
        /// this sequence is enumerated.
        /// </summary>
        private readonly IEnumerable<IDashboardViewProvider> m_dashboardViewProviders;
        /// <summary>
        /// Built by SetOptionsData and read back by GetOptionsData; the grid rows are bound to its
        /// items.
        /// </summary>
        private List<ProviderSettingsViewModel> m_data;
        private readonly HashSet<string> m_defaultVisibleProviders;

        public StartPageOptionsControl()
        {
            InitializeComponent();
            InitializeGrid();

            // In the designer, the method returns before any services are resolved, so the service
            // and provider fields stay null there.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            m_dashboardViewService = Dependency.Resolve<IDashboardViewService>();
            m_dashboardViewProviders =
                Dependency.ResolveAll<IDashboardViewProvider>()
                    .Where(v => v.IsViewDisplayable);

            // Ids of providers that are shown when the saved options mention neither their hidden
            // nor their visible state.
            m_defaultVisibleProviders = m_dashboardViewProviders.Where(p => p.IsVisibleByDefault)
                .Select(p => p.Id)
                .ToHashSet();
        }

        private void InitializeGrid()
        {
            c1FlexGrid.SetJalbenoStyle();
            c1FlexGrid.Styles.Frozen.BackColor = c1FlexGrid.Styles.Fixed.BackColor;
            c1FlexGrid.Styles.Frozen.ForeColor = c1FlexGrid.Styles.Fixed.ForeColor;

            var linkStyle = c1FlexGrid.Styles.Add("link", c1FlexGrid.Styles.Normal);
            linkStyle.Font = new Font(linkStyle.Font, FontStyle.Underline);
            linkStyle.ForeColor = Color.Blue;

            c1FlexGrid.AutoGenerateColumns = false;
            c1FlexGrid.AllowAddNew = false;
            c1FlexGrid.AllowDelete = false;

            // Column 0 is the fixed row header and row 0 is the caption row; columns 1 to 3 hold
            // the name, the active checkbox and the settings link.
            c1FlexGrid.Cols.Count = 4;
            c1FlexGrid.Cols.Fixed = 1;
            c1FlexGrid.Cols.Frozen = 1;
            c1FlexGrid.Rows.Count = 1;
            c1FlexGrid.Rows.Fixed = 1;
            c1FlexGrid.ShowCursor = true;

            c1FlexGrid.Cols[1].AllowEditing = false;
            c1FlexGrid.Cols[1].Name = "Name";
            c1FlexGrid.Cols[1].Caption = Resources.StartPageOptionsControl_NameColumnCaption;
            c1FlexGrid.Cols[1].DataType = typeof(string);

            c1FlexGrid.Cols[2].Name = "IsActive";
            c1FlexGrid.Cols[2].Caption = Resources.StartPageOptionsControl_IsActiveColumnCaption;
            c1FlexGrid.Cols[2].DataType = typeof(bool);

            // No view-model property has this name, so these cells get their values from the
            // GetUnboundValue handler.
            c1FlexGrid.Cols[3].Name = "#Settings#";
            c1FlexGrid.Cols[3].Caption = Resources.StartPageOptionsControl_SettingsColumnCaption;
            c1FlexGrid.Cols[3].DataType = typeof(string);
            c1FlexGrid.Cols[3].Style = linkStyle;
            c1FlexGrid.Cols[3].TextAlign = TextAlignEnum.CenterCenter;
            c1FlexGrid.GetUnboundValue += C1FlexGridOnGetUnboundValue;
            c1FlexGrid.Click += C1FlexGridOnClick;
        }

        private void C1FlexGridOnClick(object sender, EventArgs eventArgs)
        {
            var row = c1FlexGrid.MouseRow;
            var col = c1FlexGrid.MouseCol;

            // Ignores clicks outside the settings column and on the caption row; with one fixed
            // row and no frozen rows, data starts at row 1.
            if (col != 3 || row < c1FlexGrid.Rows.Fixed + c1FlexGrid.Rows.Frozen)
            {
                return;
            }

            // An empty cell means the provider has no configuration type, so there is nothing to
            // open.
            if (string.IsNullOrEmpty(c1FlexGrid.GetDataDisplay(row, col)))
            {
                return;
            }

            var viewModel = (ProviderSettingsViewModel)c1FlexGrid.Rows[row].DataSource;
            m_dashboardViewService.EditConfiguration(viewModel.Provider, null);
        }

        private void C1FlexGridOnGetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            if (e.Col != 3 || e.Row < c1FlexGrid.Rows.Fixed + c1FlexGrid.Rows.Frozen)
            {
                return;
            }

            var viewModel = (ProviderSettingsViewModel)c1FlexGrid.Rows[e.Row].DataSource;
            // Providers without a configuration type leave e.Value unset, and the click handler
            // relies on that empty cell.
            if (viewModel.Provider.DashBoardViewConfigurationType != null)
            {
                e.Value = Resources.StartPageOptionsControl_OpenText;
            }
        }

        /// <summary>Gets or sets the start page options.</summary>
        /// <value>The options of the start page.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StartPageOptions Options
        {
            get { return GetOptionsData(); }
            set { SetOptionsData(value); }
        }

        private void SetOptionsData(StartPageOptions options)
        {
            chkShowPageAtStart.Checked = options.ShowPageOnStartup;

            // A null list counts as empty. Being hidden always wins: an id found in both lists is
            // inactive. Otherwise a provider is active if it is listed as visible or visible by
            // default.
            var hiddenIdsSet = options.IdsOfHiddenStartPageViews == null ? null : options.IdsOfHiddenStartPageViews.ToHashSet();
            var visibleIdsSet = options.IdsOfVisibleStartPageViews == null ? null : options.IdsOfVisibleStartPageViews.ToHashSet();

            // Rows are sorted by provider name, so row order does not follow resolution order.
            m_data = m_dashboardViewProviders.OrderBy(p => p.Name)
                .Select(p => new ProviderSettingsViewModel
                {
                    Provider = p,
                    Id = p.Id,
                    Name = p.Name,
                    IsActive = !(hiddenIdsSet != null && hiddenIdsSet.Contains(p.Id))
                               && ((visibleIdsSet != null && visibleIdsSet.Contains(p.Id)) || m_defaultVisibleProviders.Contains(p.Id))
                }).ToList();

            c1FlexGrid.DataSource = m_data;
            c1FlexGrid.AutoSizeCols();
        }

        private StartPageOptions GetOptionsData()
        {
            // Commits a checkbox edit still in progress, so the latest state reaches m_data before
            // it is read.
            c1FlexGrid.FinishEditing(false);
            var options = new StartPageOptions
            {
                ShowPageOnStartup = chkShowPageAtStart.Checked,
                IdsOfHiddenStartPageViews = m_data.Where(d => !d.IsActive).Select(d => d.Id).ToArray(),
                IdsOfVisibleStartPageViews = m_data.Where(d => d.IsActive).Select(d => d.Id).ToArray()
            };

            return options;
        }

        private class ProviderSettingsViewModel
        {
            public string Name { get; set; }

            public bool IsActive { get; set; }

            public string Id { get; set; }

            public IDashboardViewProvider Provider { get; set; }
        }
    }
}
