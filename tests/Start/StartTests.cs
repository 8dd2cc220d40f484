/*
 * Drives the program's start-up through ProgramStart, which calls the program's private methods by
 * name via Invoke and runs module and shell tests inside ProgramStart.InProgramDomain. The license
 * tests log in first and then work against the global setting Application/License and the
 * UserLicense table. Each of them restores that data in a finally block, so no license or seat is
 * left behind for later tests. The module tests rely on the modules in Jalbeno.Tests.StartModule:
 * Start.Zeta for product Dispo, AlphaModule depending on it, and a Budget module that must not
 * load. Membership in ProgramStart's xUnit collection keeps these tests from running in parallel
 * with the others in that collection.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Common.Logging;
using Jalbeno.CompositeExtensions.Regions;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.License;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Tests.StartModule;
using Unity;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Start
{
    /// <summary>The program start (part 004) against the database of db/create.</summary>
    [Collection(ProgramStart.Collection)]
    public class StartTests
    {
        /// <summary>
        /// Assertions compare messages against the program's own resource texts rather than
        /// literals, so they hold in whatever UI culture the lookup resolves.
        /// </summary>
        private static readonly ResourceManager ProgramResources = new ResourceManager("Jalbeno.Properties.Resources", ProgramStart.Program.Assembly);

        /// <summary>
        /// Reflection call that returns whether start-up may continue; every message it would show
        /// lands in the recording service for the caller to assert on.
        /// </summary>
        private static bool VerifyLicense(RecordingMessageService messages)
        {
            return (bool)ProgramStart.Invoke("VerifyLicense", new object[] { messages, LogManager.GetLogger("test"), false });
        }

        private static void DeleteLicense()
        {
            // Removes every stored Application/License row on the current connection; the tests
            // call it only after ProgramStart.Login.
            new ts_DataSetting_C(ts_evt.aktConnection, "Application", "License").ForEach(s => s.Delete());
        }

        [Fact]
        public void StartRefusesWithoutLicence()
        {
            ProgramStart.Login();
            DeleteLicense();
            RecordingMessageService messages = new RecordingMessageService();

            // With no license stored, verification fails with exactly one message,
            // Program_LicenseMissing.
            Assert.False(VerifyLicense(messages));
            Assert.Equal(new[] { ProgramResources.GetString("Program_LicenseMissing") }, messages.Messages);
        }

        [Fact]
        public void StartRefusesForgedLicence()
        {
            ProgramStart.Login();
            string data;
            using (StringWriter writer = new StringWriter())
            {
                // The payload itself is a plausible license (a house license for Dispo), so only
                // the signature can make verification fail.
                new System.Xml.Serialization.XmlSerializer(typeof(LicenseData)).Serialize(writer, new LicenseData
                {
                    ProductLicenses = { new ProductLicenseData { Product = JalbenoProduct.Dispo, IsHouseLicense = true } }
                });
                data = writer.ToString();
            }
            string forged;
            // A freshly generated 2048-bit key gives a well-formed SHA256 RSA signature that does
            // not belong to the key the program verifies with.
            using (RSACryptoServiceProvider otherKey = new RSACryptoServiceProvider(2048))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                // Builds the stored layout: the UTF-8 bytes of the data and their signature, each
                // Base64-encoded inside the Data and Signature elements.
                forged = "<License><Data>" + Convert.ToBase64String(bytes) + "</Data><Signature>" +
                         Convert.ToBase64String(otherKey.SignData(bytes, CryptoConfig.MapNameToOID("SHA256"))) + "</Signature></License>";
            }

            // Stored directly as the global setting, so VerifyLicense reads it as if it had been
            // imported.
            ts_DataSetting_C.SetGlobalSetting("Application", "License", forged);
            try
            {
                RecordingMessageService messages = new RecordingMessageService();
                Assert.False(VerifyLicense(messages));
                Assert.Equal(new[] { ProgramResources.GetString("Program_VerifyLicenseFailed") }, messages.Messages);
                // A failed verification must also grant no products to the user.
                Assert.Empty(new LicenseManager().GetUserLicensedProducts());

                // A SecurityAdmin's import of the forged file fails verification and stores nothing.
                DeleteLicense();
                // ImportLicense reads from a path, so the same text goes into a temporary file.
                string file = Path.GetTempFileName();
                File.WriteAllText(file, forged);
                // The verifying key is read as RSA XML from the core assembly's embedded resource
                // Jalbeno.Core.License.PublicKey.
                using (RSACryptoServiceProvider publicKey = new RSACryptoServiceProvider())
                using (StreamReader reader = new StreamReader(typeof(LicenseManager).Assembly.GetManifestResourceStream("Jalbeno.Core.License.PublicKey")))
                {
                    publicKey.FromXmlString(reader.ReadToEnd());
                    messages.Messages.Clear();
                    Assert.False((bool)ProgramStart.Invoke("ImportLicense", new object[] { file, publicKey, messages, null, LogManager.GetLogger("test") }));
                }
                File.Delete(file);
                Assert.Equal(new[] { ProgramResources.GetString("Program_LicenseValidationFailed") }, messages.Messages);
                // After the rejected import the setting is still absent, because DeleteLicense ran
                // beforehand.
                Assert.Null(ts_DataSetting_C.GetGlobalSetting<string>("Application", "License", null));
            }
            finally
            {
                // Runs even when an assertion fails, so the signed text never stays stored.
                DeleteLicense();
            }
        }

        [Fact]
        public void LicenceUsageCountsSeatsPerProduct()
        {
            ProgramStart.Login();
            TsDBA connection = ts_evt.aktConnection;
            // The LIKE pattern limits the cleanup to the test users starttest1 to starttest3, and
            // it also clears leftovers from an aborted earlier run.
            connection.ExecuteNonQuery("DELETE FROM UserLicense WHERE UserName LIKE @p0", "starttest%");
            foreach (string user in new[] { "starttest1", "starttest2", "starttest3" })
            {
                // Three full Dispo seats, the number the limits below are measured against.
                connection.ExecuteNonQuery("INSERT INTO UserLicense (UserName, Product, LicenseType) VALUES (@p0, @p1, @p2)", user, JalbenoProduct.Dispo, JalbenoLicenseType.Full);
            }
            try
            {
                ts_DataUserLicense[] seats = new ts_DataUserLicense_C(connection, false).Where(l => l.UserName.StartsWith("starttest")).ToArray();
                // Wraps the single product in a LicenseData and checks the three seats against it.
                Func<ProductLicenseData, bool> verify = product => (bool)ProgramStart.Invoke("VerifyLicenseUsage", new object[] { new LicenseData { ProductLicenses = { product } }, seats });

                // Three full seats exceed FullLicenseCount 2, and the five view licenses do not
                // make up the difference.
                Assert.False(verify(new ProductLicenseData { Product = JalbenoProduct.Dispo, FullLicenseCount = 2, ViewLicenseCount = 5 }));
                // A count equal to the seats in use (3 of 3) passes.
                Assert.True(verify(new ProductLicenseData { Product = JalbenoProduct.Dispo, FullLicenseCount = 3 }));
                // A house license passes without any counts.
                Assert.True(verify(new ProductLicenseData { Product = JalbenoProduct.Dispo, IsHouseLicense = true }));
                // Once the expiration date has passed, the count of 2 is no longer held against
                // the three seats.
                Assert.True(verify(new ProductLicenseData { Product = JalbenoProduct.Dispo, FullLicenseCount = 2, ExpirationDate = DateTime.Today.AddDays(-1) }));
                Assert.DoesNotContain(new ts_DataUserLicense_C(connection, true), l => l.UserName.StartsWith("starttest"));
            }
            finally
            {
                connection.ExecuteNonQuery("DELETE FROM UserLicense WHERE UserName LIKE @p0", "starttest%");
            }
        }

        [Fact]
        public void UICultureFallsBackToTheInstalledLanguage()
        {
            // Available cultures are fr and de; the preferences are null, de-AT and fr. The null
            // entry is skipped, and de-AT falls back to its parent de, which is available. That
            // choice is made before fr, which comes later in the list, is reached.
            CultureInfo chosen = (CultureInfo)ProgramStart.Invoke("FindBestMatchingCulture", new object[]
            {
                new[] { new CultureInfo("fr"), new CultureInfo("de") },
                new[] { null, new CultureInfo("de-AT"), new CultureInfo("fr") }
            });
            Assert.Equal(new CultureInfo("de"), chosen);
        }

        [Fact]
        public void ErrorBoxOffersExitAndIgnoreContinues()
        {
            string ignore = ProgramResources.GetString("ExceptionBox_IgnoreButtonText");
            bool exitOffered = false;
            // Registers a callback for the box whose caption is ExceptionBox_Caption. The callback
            // notes whether an exit button is offered and then clicks Ignore, which closes the
            // modal box so the Invoke below can return.
            WhenShown<Form>(box =>
            {
                exitOffered = Find<Button>(box, b => b.Text == ProgramResources.GetString("ExceptionBox_ExitApplicationButtonText")) != null;
                Find<Button>(box, b => b.Text == ignore).PerformClick();
            }, f => f.Text == ProgramResources.GetString("ExceptionBox_Caption"));
            // The result true means the program goes on after Ignore.
            bool continues = (bool)ProgramStart.Invoke("ShowExceptionBox", new object[] { new ApplicationException("starttest failure"), true });

            Assert.True(exitOffered);
            Assert.True(continues);
        }

        [Fact]
        public void ConnectsByProfileAndArguments()
        {
            // Mixes /, - and -- switch styles; Arguments[3] and Arguments[5] are the user and
            // password from the test's own arguments.
            TsDBA connection = ProgramStart.Connect(new[] { "/PROFILE=local", "-u", ProgramStart.Arguments[3], "--password", ProgramStart.Arguments[5], "/noConsole" });
            Assert.Equal(ProgramStart.Arguments[3], connection.UserName);

            // Without a profile argument the profile chosen last (user settings) is taken, with its saved user.
            UserSettings userSettings = new UserSettings { SelectedSetting = "local" };
            userSettings.ConnectionSettings["local"] = new ConnectionSetting { SqlUsername = "saved" };
            ConnectionInfo connectionInfo = new ConnectionInfo();
            object[] parameters = { new[] { "/password", "x" }, ApplicationConfig.LoadFromFile(ApplicationConfig.DefaultConfigFile), userSettings, connectionInfo };
            Assert.True((bool)ProgramStart.Invoke("GetConnectionInfo", parameters));
            connectionInfo = (ConnectionInfo)parameters[3];
            // The user comes from the saved setting, the password from the argument, and the
            // server, provider and server type from profile local in the default config file.
            Assert.Equal(new object[] { "saved", "x", "127.0.0.1", "Npgsql", typeof(SqlServerType) },
                         new object[] { connectionInfo.UserName, connectionInfo.Password, connectionInfo.ServerName, connectionInfo.ProviderName, connectionInfo.ServerType.GetType() });

            // A wrong password fails at the connection, which Program.Main then leaves to the dialog.
            Assert.ThrowsAny<Exception>(() => ProgramStart.Connect(new[] { "/profile", "local", "/username", ProgramStart.Arguments[3], "/password", "wrong" }));
        }

        [Fact]
        public void BootstrapperResolvesAllItsRegistrations()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // No product: the registrations are the Bootstrapper's, none of a module's.
                ProgramStart.Start(new RecordingMessageService(), new JalbenoProduct[0]);
                IUnityContainer container = Dependency.Resolve<IUnityContainer>();

                // Leaves out Unity's own registrations and named ones, and takes each registered
                // service type once.
                Type[] services = container.Registrations
                                           .Where(r => r.MappedToType.Assembly != typeof(UnityContainer).Assembly && r.Name == null)
                                           .Select(r => r.RegisteredType).Distinct().ToArray();
                // A lower bound, so added registrations do not break the test; the count is the
                // failure message.
                Assert.True(services.Length >= 29, services.Length.ToString());
                // Each resolves (Unity throws otherwise); all are shared by the whole program but the
                // three the Bootstrapper registers per resolve.
                Assert.Equal(new[] { "IModuleInitializer", "IModuleLoadErrorStrategy", "IRegistrar" },
                             services.Where(s => container.Resolve(s) != container.Resolve(s)).Select(s => s.Name).OrderBy(n => n, StringComparer.Ordinal));
            });
        }

        [Fact]
        public void ModulesOfTheGivenProductsStartInDependencyOrder()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // The log is static and keeps entries from earlier starts, so it is emptied before
                // this one.
                ModuleLog.Initialized.Clear();
                ProgramStart.Start(new RecordingMessageService(), new[] { JalbenoProduct.Dispo });

                // Start.Zeta precedes AlphaModule because of AlphaModule's ModuleDependency, and
                // BudgetStartModule is absent because only Dispo was requested.
                Assert.Equal(new[] { "Start.Zeta", "AlphaModule" }, ModuleLog.Initialized);
            });
        }

        [Fact]
        public void MainWindowShowsModuleMenuAndRunsItsCommand()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                string[] entries = null;
                bool viewShown = false;
                // The counter is static, so the expectation is relative to its value before the
                // click.
                int dialogsShown = StartTestDialog.Shown;

                WithMainWindow(shell, window =>
                {
                    // Menu items are keyed by the action Id given at registration.
                    ToolStripMenuItem menu = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.starttest"];
                    // Records the dropdown's caption followed by its item names in display order.
                    entries = new[] { menu.Text }.Concat(menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Name)).ToArray();
                    menu.DropDownItems["mainmenu.starttest.showview"].PerformClick();
                    // Searches the whole control tree for the main region, which must be unique,
                    // and requires a visible StartTestView inside it.
                    viewShown = window.Controls.Find(RegionManager.MainRegion, true).Single().Controls.OfType<StartTestView>().Any(v => v.Visible);
                    ((ToolStrip)window.Controls["maintoolbar"]).Items["maintoolbar.starttest.showdialog"].PerformClick();
                });

                // The separator (OrderIndex 0, added by AlphaModule) sorts before the show-view
                // entry (OrderIndex 1).
                Assert.Equal(new[] { "Start test", "mainmenu.starttest.separator", "mainmenu.starttest.showview" }, entries);
                Assert.True(viewShown);
                Assert.Equal(dialogsShown + 1, StartTestDialog.Shown);
                // After WithMainWindow completes, the shell reports that the application is
                // exiting.
                Assert.True(shell.IsApplicationExiting);
            });
        }

        [Fact]
        public void MainWindowShownAgainAfterTheShellClosedItIsANewOne()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                var windows = new System.Collections.Generic.List<object>();
                bool closed = false, serverStopped = false;
                // Assigned null first so that the lambda can refer to itself when it unsubscribes.
                EventHandler relogin = null;
                relogin = (sender, e) =>
                {
                    // The re-login of Program.Main: the shell closes the window, and the next login shows one.
                    shell.MainWindowShown -= relogin;
                    windows.Add(shell.MainWindow);
                    closed = shell.CloseMainWindow();
                    // Closing the main window also stops the IPC server.
                    serverStopped = IpcServer.IpcServer.GetIpcServer() == null;
                };
                shell.MainWindowShown += relogin;
                shell.ShowMainWindow();
                WithMainWindow(shell, window => windows.Add(window));

                Assert.True(closed);
                Assert.Equal(2, windows.Count);
                Assert.NotSame(windows[0], windows[1]);
                // The closed window is disposed, and the second showing creates a new instance.
                Assert.True(((Form)windows[0]).IsDisposed);
                Assert.True(serverStopped);
            });
        }

        [Fact]
        public void ConsoleModeRunsTheJobWhoseArgumentIsGiven()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                IJobService jobService = Dependency.Resolve<IJobService>();
                int runs = StartTestJob.Runs;

                // The program's own arguments lack /starttestjob, so the job must not run.
                jobService.RunJobs(ProgramStart.Arguments);
                Assert.Equal(runs, StartTestJob.Runs);

                // Adding the switch runs the job exactly once.
                jobService.RunJobs(ProgramStart.Arguments.Concat(new[] { "/starttestjob" }).ToArray());
                Assert.Equal(runs + 1, StartTestJob.Runs);
            });
        }
    }
}
