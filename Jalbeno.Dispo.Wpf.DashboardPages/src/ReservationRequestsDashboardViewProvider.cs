namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    #region Annotations
    using Jalbeno.Framework.Annotations;
    #endregion

    #region Using
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using Jalbeno.Core.Commands;
    using Jalbeno.Core.Interfaces;
    using Jalbeno.Core.InversionOfControl;
    using Jalbeno.Core.Wpf.Commands;
    using Jalbeno.Core.Wpf.Dashboard;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo.Layout;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.DataClasses.Security;
    using Jalbeno.Dispo.Wpf.Properties;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Logging;
    #endregion

    /// <summary>
    /// View provider for the reservation requests dashboard.
    /// </summary>
    [UsedImplicitly]
    public class ReservationRequestsDashboardViewProvider : IDashboardViewProvider
    {
        #region Fields
        private readonly ISecurityService m_securityService;
        private readonly IMainWindow m_mainWindow;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ReservationRequestsDashboardViewProvider"/> class.
        /// </summary>
        /// <param name="securityService">The security service.</param>
        /// <param name="mainWindow">The main window.</param>
        public ReservationRequestsDashboardViewProvider([NotNull] ISecurityService securityService, [NotNull] IMainWindow mainWindow)
        {
            m_securityService = securityService;
            m_mainWindow = mainWindow;
        }
        #endregion

        #region IDashboardViewProvider implementation
        /// <summary>
        /// Gets the unique id.
        /// </summary>
        /// <value>The unique id.</value>
        public string Id
        {
            get { return "jalbeno.dashboard.reservationrequests"; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return Resources.ReservationRequestsDashboardViewProvider_Name; }
        }

        /// <summary>
        /// Gets the type of the dashboard view configuration.
        /// </summary>
        /// <value>The type of the dashboard view configuration.</value>
        public Type DashBoardViewConfigurationType
        {
            get { return typeof(ReservationRequestDashboardViewSettings); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is displayable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is displayable; otherwise, <c>false</c>.
        /// </value>
        public bool IsViewDisplayable
        {
            // The panel is offered only when the user has at least one group with the reservations
            // right in the Dispo area.
            get { return m_securityService.HasAnyGroupWithThatRight(ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo, GroupRight.Reservations); }
        }

        /// <summary>
        /// Gets the index to be use to sort the views.
        /// </summary>
        /// <value>The index to be use to sort the views.</value>
        public int OrderIndex
        {
            // This value places the panel among the other views when they are sorted.
            get { return 30; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is visible by default.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is visible by default; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisibleByDefault
        {
            // The panel is hidden until the user adds it.
            get { return false; }
        }

        /// <summary>
        /// Creates the dashboard view.
        /// </summary>
        /// <param name="dashboardViewConfiguration">The dashboard view configuration.</param>
        /// <returns>The created <see cref="IDashboardView"/>.</returns>
        public IDashboardView CreateDashboardView(object dashboardViewConfiguration = null)
        {
            // A configuration object is required here, so the null default cannot be used to
            // create a view.
            Requires.NotNull(dashboardViewConfiguration, "dashboardViewConfiguration");

            // The cast throws InvalidCastException for any other configuration type. Callers must
            // pass the type named by DashBoardViewConfigurationType, such as the object from
            // GetDefaultConfiguration.
            var configuration = (ReservationRequestDashboardViewSettings)dashboardViewConfiguration;
            // A new page is resolved on each call and configured before it is handed out.
            var dashboardView = Dependency.Resolve<ReservationRequestsDashboardPage>();
            dashboardView.Configure(configuration);
            return dashboardView;
        }

        /// <summary>
        /// Shows the setting editor.
        /// </summary>
        /// <param name="dashboardViewConfiguration">The dashboard view configuration.</param>
        /// <returns>An <see cref="OperationResult"/> indicating the status on the process.</returns>
        public OperationResult ShowSettingsEditor(object dashboardViewConfiguration)
        {
            Requires.NotNull(dashboardViewConfiguration, "dashboardViewConfiguration");

            var configuration = (ReservationRequestDashboardViewSettings)dashboardViewConfiguration;

            // One layout collection from the current connection serves both the lookup of the
            // saved id and the list offered in the editor. The selected item is therefore an
            // element of AllLayouts.
            var tsDataDispoLayoutC = new ts_DataDispoLayout_C(ts_evt.aktConnection, false);

            ts_DataDispoLayout layout = null;
            // A null LayoutId means no layout was chosen. If the stored id matches no loaded
            // layout, FirstOrDefault yields null, so the editor opens with nothing selected.
            // Confirming it then saves null.
            if (configuration.LayoutId != null)
            {
                layout =
                    tsDataDispoLayoutC.FirstOrDefault(l => l.HDMVorlageID == configuration.LayoutId);
            }

            // The OK command writes the chosen layout into the captured local "layout", not into
            // the configuration. The configuration is changed only after the dialog returns true,
            // so cancelling or closing the editor leaves the stored LayoutId as it was.
            var viewModel = new ReservationRequestDashboardViewSettingsEditorViewModel
                                {
                                    AllLayouts = tsDataDispoLayoutC,
                                    SelectedLayout = layout,
                                    OkCommand =
                                        new RelayCommand(
                                            o =>
                                            layout =
                                            ((ReservationRequestDashboardViewSettingsEditorViewModel)o).SelectedLayout)
                                };

            var editor = new ReservationRequestDashboardViewSettingsEditor(viewModel);
            // Setting the owner to the main window's handle ties the dialog to that window, so it
            // stays in front of it while ShowDialog blocks.
            var helper = new System.Windows.Interop.WindowInteropHelper(editor) { Owner = m_mainWindow.Handle };

            if (editor.ShowDialog() == true)
            {
                // A null layout is saved as a null LayoutId, meaning no layout is chosen.
                // Otherwise the layout's HDMVorlageID is stored, so it round-trips with the lookup
                // above.
                configuration.LayoutId = layout == null ? (int?)null : layout.HDMVorlageID;
                return OperationResult.Succeeded();
            }

            return OperationResult.Canceled();
        }

        /// <summary>
        /// Gets the default configuration that should be used the configuration block.
        /// </summary>
        /// <returns>The default configuration.</returns>
        public object GetDefaultConfiguration()
        {
            return new ReservationRequestDashboardViewSettings();
        }
        #endregion
    }
}
