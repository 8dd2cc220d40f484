/*
 * Lists room reservation activities from midnight today to the end of the base period, grouped by
 * day, and lets the user open an activity's details or show it in a calendar view. Data loads when
 * the control loads and on each Refresh, and a successful details dialog triggers a reload.
 * Showing in the calendar needs a layout picked by the configured LayoutId; when none matches, a
 * warning is shown and EditConfigurationRequest is raised so the configuration can be completed
 * before a second lookup. GetLayout reads m_configuration, so Configure needs to have been called
 * first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Dispo.Layout;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Wpf.Converter;
using Jalbeno.Dispo.Wpf.Properties;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Wpf;
using Application = System.Windows.Application;
namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    public partial class ReservationRequestsDashboardPage : IDashboardView, IConfigurable<ReservationRequestDashboardViewSettings>
    {
        private readonly IActivityViewService m_activityViewService;
        private readonly IMessageService m_messageService;
        private readonly ISecurityService m_securityService;
        /// <summary>
        /// Set only through Configure; GetLayout passes this same object to configuration edit
        /// handlers, so changes they make to LayoutId are seen by its second lookup.
        /// </summary>
        private ReservationRequestDashboardViewSettings m_configuration;

        public ReservationRequestsDashboardPage(IActivityViewService activityViewService,
                                                IMessageService messageService,
                                                ISecurityService securityService)
        {
            m_activityViewService = activityViewService;
            m_messageService = messageService;
            m_securityService = securityService;
            InitializeComponent();
        }

        /// <summary>
        /// Raised only from GetLayout when no layout matches, and called there directly, so a
        /// handler needs to be attached before the calendar view is requested.
        /// </summary>
        public event EditConfigurationRequestEventHandler EditConfigurationRequest;

        public void Refresh()
        {
            LoadData();
        }

        private void LoadData()
        {
            // Only activities owned by the user's Disposition groups are listed.
            var groups = from ug in m_securityService.GetOwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition)
                         select ug.Gruppe;
            // Period starts at DateTime.Today, so activities from earlier today are still
            // included, not only those after the current time.
            var filter = new ActivityFilter
                {
                    Period = new Zeitraum(DateTime.Today, ts_DateTime.BaseDatePeriod.End),
                    OnlyRoomReservations = true,
                    OwnerGroups = groups
                };
            // Each load builds a new collection, so the default view below is new too and the
            // group description is not added twice across reloads.
            var data = new ts_DataAuff_C(DataClasses.Global.ts_evt.aktConnection, filter);

            var view = CollectionViewSource.GetDefaultView(data);
            // Items are grouped by day of their Datum value; each group header shows the converted
            // day.
            view.GroupDescriptions.Add(new PropertyGroupDescription("Datum", new DateTimeToDayGroupConverter()));
            listView.ItemsSource = view;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadData();
        }

        private void ListView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a left double click opens details; right or middle double clicks do nothing.
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            // The cast needs this handler to be attached to each ListViewItem rather than the
            // ListView, with the bound activity as its Content.
            var listViewItem = (ListViewItem)sender;
            var selectedActivities = (ts_DataAuff)listViewItem.Content;
            ShowDetails(selectedActivities);
        }

        private void ShowDetailsMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // Selection is single, so at most one item is taken here.
            var selectedActivities = (ts_DataAuff)listView.SelectedItem;
            ShowDetails(selectedActivities);
        }

        private void ShowInCalendarMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            var activity = (ts_DataAuff)listView.SelectedItem;
            OpenInCalendar(activity);
        }

        private void OpenInCalendar(ts_DataAuff activity)
        {
            var layout = GetLayout();
            // A null layout means the configuration was not completed; the warning from GetLayout
            // is the only feedback and nothing opens.
            if (layout == null)
            {
                return;
            }
            m_activityViewService.ShowActivityInCalendarView(activity, layout);
        }

        private ts_DataDispoLayout GetLayout()
        {
            ts_DataDispoLayout_C layouts = DataClasses.Global.ts_evt.BasicCache.GetData_C<ts_DataDispoLayout_C>(ts_BasicData.GanttBaseTemplate);
            // A stored layout id that no longer matches any cached layout is treated the same as
            // no layout.
            var currentLayout = m_configuration.LayoutId == null ? null : layouts.FirstOrDefault(l => l.HDMVorlageID == m_configuration.LayoutId.Value);
            if (currentLayout == null)
            {
                // The warning comes before the edit request, so the user learns why settings are
                // requested.
                m_messageService.ShowWarning(Properties.Resources.ReservationRequestsDashboardPage_SettingsIncomplete);
                var eventArgs = new EditConfigurationRequestEventArgs(m_configuration);
                // The handler is expected to let the user edit m_configuration in place; the
                // layout is searched again afterwards, and null is returned if it is still
                // missing.
                EditConfigurationRequest(this, eventArgs);

                if (m_configuration.LayoutId != null)
                {
                    currentLayout = layouts.FirstOrDefault(l => l.HDMVorlageID == m_configuration.LayoutId.Value);
                }
            }
            return currentLayout;
        }

        private void ShowDetails(ts_DataAuff activity)
        {
            // The list reloads only when the details dialog reports success.
            var result = m_activityViewService.ShowActivityDetails(activity);
            if (result.Success)
            {
                Refresh();
            }
        }

        public void Configure(ReservationRequestDashboardViewSettings configuration)
        {
            m_configuration = configuration;
        }
    }
}
