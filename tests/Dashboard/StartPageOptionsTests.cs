/*
 * Starts the program inside ProgramWindow.Result and registers three dashboard providers and the
 * view service. It then opens the start page options dialog and lets a timer act on the dialog's
 * grid once the dialog's message loop is running. The timer reads the grid's rows (title, shown
 * flag and options text), unticks the first view and accepts the dialog. The test then reads the
 * stored options back through the settings service and hands three strings out of the run for the
 * assertions. The collection attribute keeps this test from running in parallel with the other
 * tests that start the program.
 */
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Dashboard;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Wpf.DashboardPages;
using Jalbeno.Tests.Export;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Dashboard
{
    /// <summary>The start page options (011, Windows Forms) in the started program, with providers of 012 registered as part 008 registers them.</summary>
    [Collection(ProgramStart.Collection)]
    public class StartPageOptionsTests
    {
        [Fact]
        public void OptionsListTheDisplayableViewsAndStoreWhichOnesTheUserShows()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                // Dashboard settings and the grants of the test range are removed first, so the
                // stored options come only from this run.
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'dashboard'");
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM UserGruppe WHERE UserGruppeID >= 980000 AND UserGruppeID <= 989999");
                // The login approves no orders (else the order module's view of the orders to approve is offered too).
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM UserGruppe WHERE Berechtigungsbereich = @p0", (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Bestellwesen);
                Dependency.Register<IDashboardViewProvider, ActivityDashboardViewProvider>(false, "ActivityDashboardViewProvider");
                Dependency.Register<IDashboardViewProvider, HistoryDashboardViewProvider>(false, "HistoryDashboardViewProvider");
                // Registered but expected not to be listed, since this login holds no Reservations
                // grant after the deletions above.
                Dependency.Register<IDashboardViewProvider, ReservationRequestsDashboardViewProvider>(false, "RoomReservationDashboardViewProvider");

                // Nothing in the first commit registers the start page's view service (see README).
                Dependency.RegisterSingleton<IDashboardViewService, DashboardViewService>();

                string rows = null;
                using (var dialog = new StartPageOptionsDialog())
                {
                    var grid = dialog.Controls.OfType<StartPageOptionsControl>().Single().Controls.OfType<C1FlexGrid>().Single();
                    // ShowDialog blocks in its own message loop, so a Windows Forms timer is what
                    // runs code inside the open dialog; its first tick comes after 100 ms.
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        // Stopped at once, so the grid is read and the dialog accepted only once.
                        timer.Stop();
                        // Row 0 is the header, so rows 1 to Count-1 are joined as
                        // "title,shown,options", separated by ";".
                        rows = string.Join(";", Enumerable.Range(1, grid.Rows.Count - 1).Select(r => grid.GetDataDisplay(r, 1) + "," + grid.GetDataDisplay(r, 2) + "," + grid.GetDataDisplay(r, 3)));
                        // Clears the shown flag of the first view, Activities, which is expected
                        // to end up among the hidden ids.
                        grid.SetData(1, 2, "False");
                        dialog.AcceptButton.PerformClick();
                    };
                    timer.Start();
                    dialog.ShowDialog();
                }

                StartPageOptions options = StartPageHelper.LoadStartPageOptions(Dependency.Resolve<ISettingsService>());
                // Hand passes the rows and the hidden and visible ids out of the run; Result
                // returns them as the array that the assertions index.
                Hand(rows, string.Join(",", options.IdsOfHiddenStartPageViews), string.Join(",", options.IdsOfVisibleStartPageViews));
            });

            Assert.Equal("Activities,True,;History,True,Open...", result[0]);
            Assert.Equal("jalbeno.dashboard.activities", result[1]);
            Assert.Equal("jalbeno.dashboard.history", result[2]);
        }
    }
}
