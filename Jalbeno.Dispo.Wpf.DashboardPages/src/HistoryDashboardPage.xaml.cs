/*
 * Dashboard page that lists history entries from the history service, filtered by the settings
 * given through Configure. LoadData turns the stored day offsets into dates, loads the entries
 * into a list and binds a filtered collection view to the list view. Refresh and the Loaded event
 * both reload this way. Acknowledging everything reloads from the service. Acknowledging a
 * selection instead hides entries locally through the shared hidden set, but only when old entries
 * are not shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Jalbeno.Core.Commands;
using Jalbeno.Core.History;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo.History;
using Jalbeno.DataClasses.Global;
using Jalbeno.Dispo.History;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    public partial class HistoryDashboardPage : IDashboardView, IConfigurable<HistoryDashboardViewSettings>
    {
        private readonly IHistoryService m_historyService;
        private HistoryDashboardViewSettings m_configuration;
        /// <summary>
        /// Entries hidden since the last load. LoadData replaces the set, so local hiding lasts
        /// only until the next reload.
        /// </summary>
        private HashSet<IHistoryEntry> m_hiddenEntries;

        public HistoryDashboardPage(IHistoryService historyService)
        {
            m_historyService = historyService;
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are discarded, so this page never raises the event.
        /// </summary>
        public event EditConfigurationRequestEventHandler EditConfigurationRequest
        {
            add { }
            remove { }
        }

        public void Refresh()
        {
            LoadData();
        }

        #region Methods

        /// <summary>
        /// Configure must have run first, because GetHistoryViewSettings reads every field of
        /// m_configuration.
        /// </summary>
        private void LoadData()
        {
            m_hiddenEntries = new HashSet<IHistoryEntry>();
            var historyViewSettings = GetHistoryViewSettings(m_configuration);
            var history = m_historyService.LoadHistoryEntries(historyViewSettings).ToList();
            var cw = CollectionViewSource.GetDefaultView(history);
            // The filter runs again on each view Refresh, so adding to m_hiddenEntries removes
            // rows without another service call.
            cw.Filter = o => !m_hiddenEntries.Contains(o as IHistoryEntry);
            listView.ItemsSource = cw;
        }

        private HistoryViewSettings GetHistoryViewSettings(HistoryDashboardViewSettings configuration)
        {
            var historyViewSettings = new HistoryViewSettings
                {
                    ShowChanged = configuration.ShowChanged,
                    ShowNew = configuration.ShowNew,
                    ShowOld = configuration.ShowOld,
                    ShowOwn = configuration.ShowOwn,
                    ShowIrrelevant = configuration.ShowIrrelevant,
                    ShowDeleted = configuration.ShowDeleted,
                    Source = configuration.Source,
                    ActivityPeriodStart = GetTodayWithOffsetOrNull(configuration.ActivityPeriodStartOffset),
                    ActivityPeriodEnd = GetTodayWithOffsetOrNull(configuration.ActivityPeriodEndOffset),
                    ChangePeriodStart = GetTodayWithOffsetOrNull(configuration.ChangePeriodStartOffset),
                    ChangePeriodEnd = GetTodayWithOffsetOrNull(configuration.ChangePeriodEndOffset),
                    ActivityTypes = configuration.ActivityTypes
                };
            return historyViewSettings;
        }

        /// <summary>
        /// A null offset means no bound; an offset of -7 gives today at midnight minus seven days.
        /// </summary>
        private static DateTime? GetTodayWithOffsetOrNull(int? offset)
        {
            if (offset == null)
                return null;
            return DateTime.Today.AddDays(offset.Value);
        }

        #endregion

        #region Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadData();
        }

        #endregion

        public void Configure(HistoryDashboardViewSettings configuration)
        {
            m_configuration = configuration;
        }

        private void AcknowledgeChangesButton_Click(object sender, RoutedEventArgs e)
        {
            // Enumerating the collection view yields only entries that pass the filter, so locally
            // hidden entries are skipped.
            foreach (IHistoryEntry historyEntry in listView.ItemsSource)
            {
                m_historyService.AcknowledgeChangesForCurrentUser(historyEntry);
            }

            Refresh();
        }

        private void AcknowledgeChangesMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // The view is refreshed once after the loop, so the selection is not changed while it
            // is being enumerated.
            foreach (IHistoryEntry historyEntry in listView.SelectedItems)
            {
                m_historyService.AcknowledgeChangesForCurrentUser(historyEntry);

                if (!m_configuration.ShowOld)
                {
                    m_hiddenEntries.Add(historyEntry);
                }
            }

            ((ICollectionView)listView.ItemsSource).Refresh();
        }

        private void ListView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            var listViewItem = (ListViewItem) sender;
            var historyEntry = (IHistoryEntry) listViewItem.Content;
        }
    }
}
