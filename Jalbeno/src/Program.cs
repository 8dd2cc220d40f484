/*
 * Starts the desktop application. It installs exception handlers, localisation and logging, then
 * builds a Unity container that holds the message service, the user settings and the application
 * configuration. A database connection comes from command-line arguments or a saved profile, or
 * else from a connection dialog. Any argument switches to console mode unless one of them is
 * /noConsole; console mode shows no splash screen or dialogs and runs jobs instead of the main
 * window. Each successful connection is stored in the static ts_evt members, checked against the
 * stored RSA-signed license, and bootstrapped. In UI mode the loop returns to the connection
 * dialog after the main window closes, unless the shell reports that the application is exiting.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Taskbar;
using DevExpress.XtraEditors.Repository;
using Infralution.Localization;
using Microsoft.SqlServer.MessageBox;
using Unity;
using Unity.Lifetime;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Forms.Common;
using Jalbeno.Core.Forms.Connection;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.InversionOfControl.Unity;
using Jalbeno.Core.InversionOfControl.Unity.Logging;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.License;
using Jalbeno.Core.Logging;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.CommandLineParser;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Logging;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Win32;
using Jalbeno.Properties;
using CultureManager = Infralution.Localization.Wpf.CultureManager;
using ILog = Common.Logging.ILog;

namespace Jalbeno
{
    internal class Program
    {
        /// <summary>
        /// Static copy of the container's logger, used by the unhandled-exception handlers. Those
        /// handlers can fire before it is assigned, so they check it for null.
        /// </summary>
        private static ILog Logger;

        /// <summary>
        /// Runs until the user cancels the connection dialog, the shell reports exiting, the
        /// license check fails, console jobs finish, or console mode finds no connection.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Invoked with this argument only to construct a TaskbarAssistant on the UI thread;
            // Main returns right after that instead of continuing with normal start-up.
            if (args.Length > 0 && args[0] == "AppTaskbarAssistant")
            {
                // Need to create TaskbarAssistant in WinUI thread - need to exit after that
                new TaskbarAssistant();
                Application.Exit();
                return;
            }

            Application.EnableVisualStyles();
            // Marks the process as running for real rather than in a designer, before any form is
            // created.
            DesignUtilities.InDesignMode = false;

            // Any argument at all selects console mode; for example, "/profile Test" alone gives
            // noUi true. Adding /noConsole (matched with EqualsIC) keeps the UI while the same
            // arguments still feed connection parsing.
            bool noUi = args.Length > 0;
            if (args.Any(argument => argument.EqualsIC("/noConsole")))
            {
                noUi = false;
            }

            if (!noUi)
            {
                SplashScreen.ShowSplashScreen();
            }

            // Removes the application's temporary files on exit.
            Application.ApplicationExit += Application_ApplicationExit;

            Application.ThreadException += ApplicationThreadException;
            // CatchException sends UI-thread exceptions to the ThreadException handler instead of
            // terminating the process. It must be set before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Catches exceptions from non-UI threads. These may be terminating, which
            // HandleUnhandledException is told through canContinue.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

            // Keeps the WPF culture manager's UI culture in step with the WinForms one, so setting
            // ApplicationUICulture later updates both.
            Infralution.Localization.CultureManager.ApplicationUICultureChanged += (CultureInfo culture) => Infralution.Localization.Wpf.CultureManager.UICulture = culture;
            // Both managers are told not to synchronise the thread culture, so choosing a UI
            // language does not switch the thread culture along with it.
            Infralution.Localization.CultureManager.SynchronizeThreadCulture = false;
            CultureManager.SynchronizeThreadCulture = false;

            // Logging must be configured before the container creates the first ILog instance
            // below.
            InitializeLogging();

            AsposeTools.LoadLicense();

            UnityContainer c = new UnityContainer();
            // These extensions are what let the container answer the Resolve<ILog> call that
            // follows, using CommonLoggingLogFactory.
            c.AddNewExtension<BuildTracking>()
                .AddNewExtension<LogCreation<ILog, CommonLoggingLogFactory>>()
                ;

            // Register message service
            c.RegisterType<IMessageService, WinFormsMessageService>(new ContainerControlledLifetimeManager());

            ILog logger = c.Resolve<ILog>();
            Logger = logger;

            IMessageService messageService = c.Resolve<IMessageService>();

            // Load user settings ~ database independent
            UserSettings userSettings = LoadUserSettings(logger);

            // Register loaded user settings
            c.RegisterInstance(userSettings, new ContainerControlledLifetimeManager());

            // Runs after the user settings are loaded, because their UICulture value is the first
            // preference.
            SetApplicationUICulture(userSettings, logger);

            // Load application configuration ~ database independent
            ApplicationConfig applicationConfig = LoadAppplicationConfig(logger);

            // Register loaded application configuration
            c.RegisterInstance(applicationConfig, new ContainerControlledLifetimeManager());

            // Load application configuration ~ database independent
            ApplicationConfig jalbenoConfiguration = LoadApplicationConfig(messageService, noUi);

            // Check for update
            if (!noUi)
            {
                // Only in UI mode; console runs never start an update.
                CheckForUpdate(jalbenoConfiguration, messageService);
            }

            // Beginn Login

            string[] arguments = args;
            ConnectionInfo connectionInfo = new ConnectionInfo();

            bool connectionInfoAvailable = false;
            // Holding Shift at start-up in UI mode skips the automatic connection, so the
            // connection dialog opens. In console mode the key state is ignored.
            bool keyIsPushed = KeyState.IsKeyPushedDown(Keys.ShiftKey);

            if (noUi || !keyIsPushed)
            {
                // Returns true only when a connection profile was found by name; connectionInfo is
                // filled from arguments, profile and user settings.
                connectionInfoAvailable = GetConnectionInfo(arguments, applicationConfig, userSettings, ref connectionInfo);
            }

            TsDBA dbA = null;

            if (connectionInfoAvailable)
            {
                // An automatic connection is attempted only with a server name, a database name,
                // and either integrated security or a non-empty password. Otherwise dbA stays null
                // and the loop below asks for a connection, or exits in console mode.
                if (!string.IsNullOrEmpty(connectionInfo.ServerName) && !string.IsNullOrEmpty(connectionInfo.DatabaseName))
                {
                    if (connectionInfo.UseIntegratedSecurity ||
                        !string.IsNullOrEmpty(connectionInfo.Password))
                    {
                        try
                        {
                            LogConnectionInfoData(connectionInfo, logger);
                            // A failed connection is only logged; dbA remains null, so the UI
                            // falls back to the dialog.
                            dbA = new TsDBA(connectionInfo, connectionInfo.ServerType);
                        }
                        catch (Exception exception)
                        {
                            logger.Error(m => m("Herstellen der Datenbankverbindung fehlgeschlagen."), exception);
                        }
                    }
                }
            }

            // Applied once before the first dialog, so the connection dialog and every later form
            // share the same look and feel.
            InitializeDevExpressDefaultLookAndFeel();

            // Each pass is one session. It starts with the connection dialog whenever dbA is null
            // and ends when the main window closes or console jobs finish.
            while (true)
            {
                if (dbA == null)
                {
                    // Console mode has no way to ask for credentials, so a missing connection ends
                    // the program.
                    if (noUi)
                    {
                        logger.Debug(m => m("Programm ist im Konsolemodus und es besteht keine Datenbankverbindung. Programm wird beendet."));
                        return;
                    }

                    SplashScreen.HideSplashScreen();

                    // Resolved from the container so that the dialog receives its dependencies.
                    // The using block disposes it before the session starts.
                    using (ConnectionDialog connectionDialog = c.Resolve<ConnectionDialog>())
                    {
                        // connectionInfo is passed by ref, so the dialog's edits remain in it and
                        // pre-fill the dialog when a later pass opens it again.
                        DialogResult result = connectionDialog.ShowDialog(null, ref connectionInfo, out dbA);
                        if (result != DialogResult.OK)
                        {
                            // Cancelling the dialog leaves the loop and ends Main, which closes
                            // the application.
                            break;
                        }

                        // Save user settings
                        try
                        {
                            // Settings are saved only after a successful dialog; a write failure
                            // is logged but does not stop start-up.
                            userSettings.SaveToFile(UserSettings.DefaultSettingsFile);
                        }
                        catch (Exception exception)
                        {
                            logger.Error(m => m("Speichern der Benutzereinstellungen fehlgeschlagen."), exception);
                        }

                        // Save application config
                        try
                        {
                            // The configuration is saved next to the settings. Missing write
                            // permission is expected and ignored silently, while other failures
                            // are logged.
                            applicationConfig.SaveToFile(ApplicationConfig.DefaultConfigFile);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            // Ignore if the user has no right to write to the file.
                        }
                        catch (Exception exception)
                        {
                            logger.Error(m => m("Speichern der Anwendungskonfiguration fehlgeschlagen."), exception);
                        }
                    }
                }

                if (!noUi)
                {
                    SplashScreen.ShowSplashScreen();
                }

                // Requires a non-null dbA: it is either the automatic connection or the one
                // returned by a dialog that ended with OK.
                dbA.LogLastLogin(jalbenoConfiguration.Update.EnableAutoUpdate, jalbenoConfiguration.Update.UpdateUrl);
                // The license check below reads ts_evt.aktConnection to query user licenses, so
                // the connection must be stored before VerifyLicense runs.
                ts_evt.aktConnection = dbA;
                ts_evt.Security = new ts_Security();

                // A failed check ends the program in both modes; any user-facing message has
                // already been shown inside VerifyLicense.
                if (!VerifyLicense(messageService, logger, noUi))
                {
                    logger.Debug(m => m("Lizenzprüfung fehlgeschlagen. Programm wird beendet."));
                    return;
                }

                if (!noUi)
                {
                    SplashScreen.ShowSplashScreen();
                }

                // Run is called on every pass; the Dependency.Resolve calls that follow come after
                // it.
                Bootstrapper bootstrapper = new Bootstrapper(c);
                bootstrapper.Run();

                if (noUi)
                {
                    // Run jobs and do not display UI
                    logger.Debug(m => m("Jobs werden ausgeführt."));
                    IJobService jobService = Dependency.Resolve<IJobService>();
                    // Jobs get the raw command-line arguments, and Main returns without showing
                    // any window.
                    jobService.RunJobs(args);
                    return;
                }
                else
                {
                    ILicenseManager licenseManager = Dependency.Resolve<ILicenseManager>();
                    // Modules are initialised from the products licensed to the current user
                    // before the shell is resolved.
                    ts_evt.InitializeModules(licenseManager.GetUserLicensedProducts());
                    IShell shell = Dependency.Resolve<IShell>();

                    SplashScreen.CloseSplashScreen();

                    // Clearing dbA afterwards makes the next pass open the connection dialog, for
                    // example to switch to another database.
                    shell.ShowMainWindow();
                    dbA = null;

                    if (shell.IsApplicationExiting)
                    {
                        break;
                    }

                    Application.ThreadException += ApplicationThreadException;
                }
            }
        }

        /// <summary>
        /// Writes the connection fields to the debug log; the password is not among the logged
        /// fields. The early return skips all five calls when debug logging is off.
        /// </summary>
        private static void LogConnectionInfoData(ConnectionInfo connectionInfo, ILog logger)
        {
            if (!logger.IsDebugEnabled)
            {
                return;
            }

            logger.Debug(m => m("Database {0}", connectionInfo.DatabaseName));
            logger.Debug(m => m("User {0}", connectionInfo.UserName));
            logger.Debug(m => m("Profile {0}", connectionInfo.ConnectionProfileName));
            logger.Debug(m => m("Server {0}", connectionInfo.ServerName));
            logger.Debug(m => m("SSPI {0}", connectionInfo.UseIntegratedSecurity));
        }

        /// <summary>
        /// Picks the UI culture in this order: user setting, current application UI culture,
        /// English, German. The first one that is installed, exactly or through its neutral
        /// culture, wins.
        /// </summary>
        private static void SetApplicationUICulture(UserSettings userSettings, ILog logger)
        {
            // Note: English is not explicitly specified because it is the built-in culture anyways.
            CultureInfo cultureGerman = new CultureInfo("de");
            CultureInfo cultureEnglish = new CultureInfo("en");

            // Try to get culture from user settings
            CultureInfo cultureUserSettings = GetCultureFromUserSettings(userSettings, logger);

            // Try to get current application UI culture.
            // This is important if user settings are not saved and thus the culture is lost between multiple program runs.
            CultureInfo cultureCurrentApplicationUi = Infralution.Localization.CultureManager.ApplicationUICulture;

            // Entries may be null, for example when no culture is stored in the settings;
            // GetBestMatchingCulture skips null entries.
            IEnumerable<CultureInfo> culturesPreferred = new[]
           {
               cultureUserSettings, 
               cultureCurrentApplicationUi,
               cultureEnglish,
               cultureGerman,
           };

            // German is always added to the installed cultures and also appears in the
            // preferences, so a match is always found. For example, a user setting of "fr" with
            // only English installed yields English, and with nothing installed yields German.
            IEnumerable<CultureInfo> culturesToCheckAgainst = ts_Tools
                                                                 .GetInstalledCultures(Application.StartupPath)
                                                                 .Concat(new[] { cultureGerman })
                                                                 .Distinct();

            // Because German is on both lists, the result here is never null.
            CultureInfo cultureToChooseFrom = FindBestMatchingCulture(culturesToCheckAgainst, culturesPreferred);
            Infralution.Localization.CultureManager.ApplicationUICulture = cultureToChooseFrom;
        }

        /// <summary>
        /// Returns the first culture in preference order that matches the lookup exactly or through
        /// its neutral culture, or null when none matches.
        /// </summary>
        private static CultureInfo FindBestMatchingCulture(IEnumerable<CultureInfo> culturesToCheckAgainst, IEnumerable<CultureInfo> culturesToCheck)
        {
            // A HashSet gives constant-time lookups; CultureInfo equality is by culture, so
            // duplicates from the installed list collapse.
            HashSet<CultureInfo> culturesLookup = new HashSet<CultureInfo>(culturesToCheckAgainst);

            foreach (CultureInfo direktSpecficLanguage in culturesToCheck)
            {
                CultureInfo cultureToChooseFrom = GetBestMatchingCulture(culturesLookup, direktSpecficLanguage);
                if (cultureToChooseFrom != null)
                {
                    return cultureToChooseFrom;
                }
            }

            // Reached only when no preferred culture matches; in that case the caller would set a
            // null culture.
            return null;
        }

        /// <summary>
        /// Returns null when no culture is stored. An unknown culture name makes the CultureInfo
        /// constructor throw; that is logged and also gives null.
        /// </summary>
        private static CultureInfo GetCultureFromUserSettings(UserSettings userSettings, ILog logger)
        {
            if (!string.IsNullOrEmpty(userSettings.UICulture))
            {
                try
                {
                    return new CultureInfo(userSettings.UICulture);
                }
                catch (Exception ex)
                {
                    logger.Error(m => m(string.Format("Laden der UI-Sprache '{0}' fehlgeschlagen.", userSettings.UICulture)), ex);
                }
            }

            return null;
        }

        /// <summary>
        /// An exact match is preferred. Otherwise the culture from GetNeutralCulture is tried, and
        /// null means this preference is skipped.
        /// </summary>
        private static CultureInfo GetBestMatchingCulture(HashSet<CultureInfo> culturesLookup, CultureInfo culture)
        {
            if (culture == null)
            {
                return null;
            }

            if (culturesLookup.Contains(culture))
            {
                return culture;
            }

            CultureInfo neutralCulture = culture.GetNeutralCulture();
            if (culturesLookup.Contains(neutralCulture))
            {
                return neutralCulture;
            }

            return null;
        }

        /// <summary>
        /// Returns true when a stored or newly imported license verifies and its user counts are
        /// kept. Every failure shows a message only in UI mode; in console mode it returns false
        /// silently.
        /// </summary>
        private static bool VerifyLicense(IMessageService messageService, ILog log, bool noUi)
        {
            // Role membership decides two things: whether a missing license may be imported, and
            // whether exceeding the user counts is tolerated.
            bool isMemberInSecurityAdminRole = ts_Security.IsMemberInDatabaseRole("SecurityAdmin");

            string publicKey;
            // The public key is an XML string embedded in the assembly that defines
            // LicenseManager, as FromXmlString expects.
            using (Stream stream = typeof(LicenseManager).Assembly.GetManifestResourceStream("Jalbeno.Core.License.PublicKey"))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                publicKey = reader.ReadToEnd();
            }

            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
            provider.FromXmlString(publicKey);

            // Null means no license has been stored yet as the global "Application"/"License"
            // setting.
            string licenseData = ts_DataSetting_C.GetGlobalSetting<string>("Application", "License", null);
            LicenseData license;

            if (licenseData == null)
            {
                // Non-admins and console mode cannot import a license, so the check fails at once.
                if (!isMemberInSecurityAdminRole || noUi)
                {
                    if (!noUi)
                    {
                        SplashScreen.HideSplashScreen();
                        messageService.ShowError(Resources.Program_LicenseMissing);
                    }

                    return false;
                }
                else
                {
                    SplashScreen.HideSplashScreen();
                    // An administrator may import a license file now; any answer other than Yes
                    // ends the check with false.
                    MessageServiceResult result = messageService.AskYesNoQuestion(Resources.Program_LicenseMissingAdmin);

                    if (result != MessageServiceResult.Yes)
                    {
                        return false;
                    }

                    if (!ImportLicense(messageService, provider, out license, log))
                    {
                        return false;
                    }
                }
            }
            else
            {
                // The signature is checked first, and the data is parsed only if it is valid.
                // Parsing can still fail, which is handled separately below.
                if (!LicenseUtilities.VerifyLicenseData(licenseData, provider))
                {
                    if (!noUi)
                    {
                        SplashScreen.HideSplashScreen();
                        messageService.ShowError(Resources.Program_VerifyLicenseFailed);
                    }

                    return false;
                }

                try
                {
                    license = LicenseUtilities.GetLicenseDataFromString(licenseData, provider);
                }
                catch (Exception ex)
                {
                    log.Error(m => m("Load LicenseData failed."), ex);

                    if (!noUi)
                    {
                        SplashScreen.HideSplashScreen();
                        messageService.ShowError(Resources.Program_LoadLicenseDataFailed);
                    }

                    return false;
                }
            }

            ts_DataUserLicense_C userLicenses;
            try
            {
                // Querying the user license assignments uses the connection stored in ts_evt; an
                // SQL error fails the check.
                userLicenses = new ts_DataUserLicense_C(ts_evt.aktConnection, false);
            }
            catch (SqlException ex)
            {
                log.Error(m => m("Query UserLicenses failed."), ex);
                
                if (!noUi)
                {
                    SplashScreen.HideSplashScreen();
                    messageService.ShowError(Resources.Program_QueryUserLicensesFailed);
                }

                return false;
            }

            // Console mode fails without a message. A non-admin is refused, while an administrator
            // sees a warning and continues.
            if (!VerifyLicenseUsage(license, userLicenses))
            {
                if (noUi)
                {
                    return false;
                }

                if (!isMemberInSecurityAdminRole)
                {
                    SplashScreen.HideSplashScreen();
                    messageService.ShowError(Resources.Program_LicenseViolation);
                    return false;
                }
                else
                {
                    SplashScreen.HideSplashScreen();
                    messageService.ShowError(Resources.Program_LicenseViolationAdmin);
                    // User is an administrator, allow to continue
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Groups the user license assignments by product and compares the View and Full counts
        /// with the licensed limits. Products missing from the license, and house licenses, are
        /// skipped. For example, a Full limit of 5 with 6 Full users returns false.
        /// </summary>
        private static bool VerifyLicenseUsage(LicenseData license, IEnumerable<ts_DataUserLicense> userLicenses)
        {
            IEnumerable<IGrouping<JalbenoProduct, ts_DataUserLicense>> usersPerProduct = userLicenses.GroupBy(ul => ul.Product);
            // A license that lists the same product twice makes ToDictionary throw.
            Dictionary<JalbenoProduct, ProductLicenseData> productLicenseData = license.ProductLicenses.ToDictionary(d => d.Product);

            foreach (IGrouping<JalbenoProduct, ts_DataUserLicense> productUsers in usersPerProduct)
            {
                ProductLicenseData productLicense;
                if (!productLicenseData.TryGetValue(productUsers.Key, out productLicense))
                {
                    continue;
                }

                if (productLicense.IsHouseLicense)
                {
                    continue;
                }

                if (productLicense.ExpirationDate != null && DateTime.Today > productLicense.ExpirationDate.Value.Date)
                {
                    continue;
                }

                // Users with any other license type count toward neither limit.
                int numberOfViewLicensedUsers = productUsers.Count(ul => ul.LicenseType == JalbenoLicenseType.View);
                int numberOfFullLicensedUsers = productUsers.Count(ul => ul.LicenseType == JalbenoLicenseType.Full);

                // Exceeding either limit for a single product fails the whole check.
                if (numberOfViewLicensedUsers > productLicense.ViewLicenseCount || numberOfFullLicensedUsers > productLicense.FullLicenseCount)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Lets the user pick a license file; cancelling returns false with a null license.
        /// </summary>
        private static bool ImportLicense(IMessageService messageService, RSACryptoServiceProvider provider, out LicenseData license, ILog log)
        {
            SplashScreen.HideSplashScreen();

            OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = Resources.Program_ImportLicenseFileFilter
                };

            DialogResult result = openFileDialog.ShowDialog();

            if (result != DialogResult.OK)
            {
                license = null;
                return false;
            }

            return ImportLicense(openFileDialog.FileName, provider, messageService, out license, log);
        }

        /// <summary>
        /// Exceptions from File.ReadAllText are not caught here and propagate to the caller. On
        /// success, the license is parsed and stored.
        /// </summary>
        private static bool ImportLicense(string file,
            RSACryptoServiceProvider provider,
            IMessageService messageService,
            out LicenseData license,
            ILog log)
        {
            license = null;
            string licenseData = File.ReadAllText(file);
            bool dataOk = LicenseUtilities.VerifyLicenseData(licenseData, provider);

            if (!dataOk)
            {
                SplashScreen.HideSplashScreen();
                messageService.ShowError(Resources.Program_LicenseValidationFailed);
                return false;
            }

            try
            {
                license = LicenseUtilities.GetLicenseDataFromString(licenseData, provider);
            }
            catch (Exception ex)
            {
                log.Error(m => m("Read LicenseData from file failed."), ex);
                SplashScreen.HideSplashScreen();
                messageService.ShowError(Resources.Program_LicenseLoadingFailed);
                return false;
            }

            // The license is stored only after both signature and parse succeed, so the next start
            // finds it in the global setting.
            ts_DataSetting_C.SetGlobalSetting("Application", "License", licenseData);

            SplashScreen.HideSplashScreen();
            messageService.ShowInformation(Resources.Program_ImportLicenseSuccessful);

            return true;
        }
       
        /// <summary>
        /// Returns false only when no profile matches. Values parsed from the arguments take
        /// precedence; user settings only fill an empty user name or switch integrated security on.
        /// </summary>
        private static bool GetConnectionInfo(string[] applicationArguments, ApplicationConfig applicationConfig, UserSettings userSettings, ref ConnectionInfo connectionInfo)
        {
            // Get argument parameters for user and password if existing.
            ParseArgumentsForUserAndPassword(ref connectionInfo, applicationArguments);

            string connectionProfileName = connectionInfo.ConnectionProfileName;
            string selectedSetting = userSettings.SelectedSetting;

            // Find connection profile either from arguments or user settings
            ConnectionProfile connectionProfile = GetConnectionProfile(applicationConfig.ConnectionProfiles, connectionProfileName, selectedSetting);

            if (connectionProfile == null)
            {
                return false;
            }

            // Jet profiles use the Access server type; all others use SQL Server.
            connectionInfo.ServerType = !connectionProfile.IsJetDatabase ? (IServerType) new SqlServerType() : new AccessServerType();
            connectionInfo.DatabaseName = connectionProfile.DatabaseName;
            connectionInfo.ServerName = connectionProfile.DatabaseServer;
            connectionInfo.ProviderName = connectionProfile.ProviderName;

            ConnectionSetting connectionSettings;
            // A profile without stored user settings still counts as found, with only the argument
            // values for credentials.
            if (!userSettings.ConnectionSettings.TryGetValue(connectionProfile.Name, out connectionSettings))
            {
                return true;
            }

            // Use from user settings the Username and Windows Authenctication if specified.
            if (string.IsNullOrEmpty(connectionInfo.UserName))
            {
                connectionInfo.UserName = connectionSettings.SqlUsername;
            }

            // Settings can switch integrated security on but never off: /sspi or a stored true
            // both give true.
            if (!connectionInfo.UseIntegratedSecurity)
            {
                connectionInfo.UseIntegratedSecurity = connectionSettings.UseIntegratedSecurity;
            }

            return true;
        }

        /// <summary>
        /// The command-line name is tried first and then the user settings name; empty names are
        /// skipped. For example, an unknown "/profile X" falls back to the saved selection.
        /// </summary>
        private static ConnectionProfile GetConnectionProfile(List<ConnectionProfile> connectionProfiles, string cmdLineProfileName, string userSettingsProfileName)
        {
            foreach (string profileName in new[] { cmdLineProfileName, userSettingsProfileName })
            {
                // ReSharper disable once AccessToModifiedClosure
                if (!string.IsNullOrEmpty(profileName))
                {
                    // The first profile whose name matches by EqualsIC is returned, so with
                    // duplicate names the earlier one wins.
                    ConnectionProfile connectionProfile = connectionProfiles.FirstOrDefault(p => p.Name.EqualsIC(profileName));

                    if (connectionProfile != null)
                    {
                        return connectionProfile;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Unknown arguments are ignored, so job arguments and /noConsole can appear alongside
        /// these options.
        /// </summary>
        private static void ParseArgumentsForUserAndPassword(ref ConnectionInfo connectionInfo, string[] applicationArguments)
        {
            CommandLineParser commandLineParser = new CommandLineParser
            {
                AcceptEqualSignSyntaxForValueArguments = true,
                AcceptHyphen = true,
                AcceptSlash = true,
                AllowShortSwitchGrouping = false,
                IgnoreCase = true,
                IgnoreUnknownArguments = true
            };

            ValueArgument<string> usernameArgument = new ValueArgument<string>('u', "username");
            ValueArgument<string> passwordArgument = new ValueArgument<string>('p', "password");
            ValueArgument<string> profileArgument = new ValueArgument<string>(' ', "profile");
            SwitchArgument sspiArgument = new SwitchArgument(' ', "sspi", false);

            commandLineParser.Arguments.Add(usernameArgument);
            commandLineParser.Arguments.Add(passwordArgument);
            commandLineParser.Arguments.Add(profileArgument);
            commandLineParser.Arguments.Add(sspiArgument);

            // If parsing throws, none of the assignments below run, and connectionInfo keeps the
            // values it already had.
            try
            {
                commandLineParser.ParseCommandLine(applicationArguments);

                if (usernameArgument.Parsed)
                {
                    connectionInfo.UserName = usernameArgument.Value;
                }

                if (passwordArgument.Parsed)
                {
                    connectionInfo.Password = passwordArgument.Value;
                }

                if (profileArgument.Parsed)
                {
                    connectionInfo.ConnectionProfileName = profileArgument.Value;
                }

                // Like the settings, the /sspi switch can only enable integrated security.
                if (sspiArgument.Parsed && sspiArgument.Value)
                {
                    connectionInfo.UseIntegratedSecurity = true;
                }
            }
            catch (Exception)
            {
                // Ignore
            }
        }

        /// <summary>
        /// Never null: a read failure is logged and replaced by an empty configuration, without
        /// telling the user.
        /// </summary>
        private static ApplicationConfig LoadAppplicationConfig(ILog log)
        {
            try
            {
                ApplicationConfig config = ApplicationConfig.LoadFromFile(ApplicationConfig.DefaultConfigFile);
                return config;
            }
            catch (Exception ex)
            {
                log.Error(m => m("Lesen der lokalen Anwendungskonfiguration fehlgeschlagen."), ex);
            }

            return new ApplicationConfig();
        }

        /// <summary>
        /// Falls back to the old settings file when the current one does not exist. Settings are
        /// later saved only to the current file, so an old file is read until a successful
        /// connection dialog saves the current one.
        /// </summary>
        private static UserSettings LoadUserSettings(ILog log)
        {
            string settingsFile;

            if (File.Exists(UserSettings.DefaultSettingsFile))
            {
                settingsFile = UserSettings.DefaultSettingsFile;
            }
            else
            {
                settingsFile = UserSettings.DefaultOldSettingsFile;
            }

            try
            {
                UserSettings settings = UserSettings.LoadFromFile(settingsFile);
                return settings;
            }
            catch (Exception ex)
            {
                log.Error(m => m("Lesen der lokalen Benutzereinstellungen fehlgeschlagen."), ex);
            }

            return new UserSettings();
        }
        
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            DeleteTempFiles();
        }

        /// <summary>
        /// Sets the DevExpress defaults used by all later forms; editors raise EditValueChanged
        /// only after 1000 ms.
        /// </summary>
        private static void InitializeDevExpressDefaultLookAndFeel()
        {
            UserLookAndFeel l = UserLookAndFeel.Default;
            l.UseWindowsXPTheme = true;
            l.Style = LookAndFeelStyle.Style3D;

            RepositoryItem.EditValueChangedFiringDelay = 1000;
        }

        /// <summary>
        /// Deletes only the files directly inside the temporary folder, never subfolders. Each
        /// failure is ignored so one locked file does not stop the rest.
        /// </summary>
        private static void DeleteTempFiles()
        {
            string tempDirectory = Path.Combine(Path.GetTempPath(), "jalbeno");
            if (!Directory.Exists(tempDirectory))
            {
                return;
            }

            foreach (string fileName in Directory.GetFiles(tempDirectory))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                }
            }
        }
        
        /// <summary>
        /// A terminating exception cannot be ignored, so the exception box then offers only the
        /// exit button.
        /// </summary>
        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleUnhandledException((Exception)e.ExceptionObject, !e.IsTerminating);
        }
        
        /// <summary>
        /// The application keeps running only if the user chose to ignore the exception. Errors
        /// while logging or showing the box are swallowed, and the finally block then exits.
        /// </summary>
        private static void HandleUnhandledException(Exception exception, bool canContinue)
        {
            SplashScreen.CloseSplashScreen();

            bool handled = false;
            // The original exception becomes the inner exception, so the box shows the resource
            // text above the original details.
            ApplicationException applicationException = new ApplicationException(Resources.Program_UnhandledExceptionText, exception);

            try
            {
                if (Logger != null)
                {
                    Logger.Error(m => m("Unhandled Exception"), applicationException);
                }
                handled = ShowExceptionBox(applicationException, canContinue);
            }
            catch
            {
            }
            finally
            {
                if (!handled)
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Returns true only when continuing is allowed and the user picked the first button, which
        /// is Ignore in that case.
        /// </summary>
        private static bool ShowExceptionBox(Exception exception, bool canContinue)
        {
            ExceptionMessageBox exceptionBox = new ExceptionMessageBox(exception)
            {
                Font = SystemFonts.MessageBoxFont,
                Buttons = ExceptionMessageBoxButtons.Custom,
                Caption = Resources.ExceptionBox_Caption,
                ShowToolBar = true,
                MessageLevelDefault = 2,
                Symbol = ExceptionMessageBoxSymbol.Error
            };

            // When continuing is possible, the box shows Ignore and Exit, with Exit as the
            // default. Otherwise it shows only Exit.
            if (canContinue)
            {
                exceptionBox.SetButtonText(Resources.ExceptionBox_IgnoreButtonText, Resources.ExceptionBox_ExitApplicationButtonText);
                exceptionBox.DefaultButton = ExceptionMessageBoxDefaultButton.Button2;
            }
            else
            {
                exceptionBox.SetButtonText(Resources.ExceptionBox_ExitApplicationButtonText);
                exceptionBox.DefaultButton = ExceptionMessageBoxDefaultButton.Button1;
            }

            exceptionBox.Show(null);

            return canContinue && exceptionBox.CustomDialogResult == ExceptionMessageBoxDialogResult.Button1;
        }

        /// <summary>
        /// UI-thread exceptions are always offered the Ignore option.
        /// </summary>
        private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleUnhandledException(e.Exception, true);
        }
        
        /// <summary>
        /// Never null: a missing or unreadable file yields a new ApplicationConfig. In UI mode the
        /// splash screen is hidden for the message and then shown again.
        /// </summary>
        private static ApplicationConfig LoadApplicationConfig(IMessageService messageService, bool consoleMode)
        {
            ApplicationConfig config = null;
            if (!File.Exists(ApplicationConfig.DefaultConfigFile))
            {
                if (!consoleMode)
                {
                    SplashScreen.HideSplashScreen();
                    messageService.ShowWarning(Resources.Program_ApllicationConfigFileNotFound);
                    SplashScreen.ShowSplashScreen();
                }
            }
            else
            {
                try
                {
                    config = ApplicationConfig.LoadFromFile(ApplicationConfig.DefaultConfigFile);
                }
                catch (Exception ex)
                {
                    if (!consoleMode)
                    {
                        SplashScreen.HideSplashScreen();
                        messageService.ShowError(string.Format(Resources.Program_LoadingApplicationConfigFileFailed, ex.Message));
                        SplashScreen.ShowSplashScreen();
                    }
                }
            }

            return config ?? new ApplicationConfig();
        }

        /// <summary>
        /// Does nothing unless auto-update is enabled. The splash screen is closed first so update
        /// windows are visible, and any update error is only reported.
        /// </summary>
        private static void CheckForUpdate(ApplicationConfig config, IMessageService messageService)
        {
            if (!config.Update.EnableAutoUpdate)
            {
                return;
            }

            SplashScreen.CloseSplashScreen();

            try
            {
                Jalbeno.Update.Core.UpdateController update = new Jalbeno.Update.Core.UpdateController(config.Update.UpdateUrl);
                update.UseAssemblyVersion = true;
                update.DoUpdate();
            }
            catch (Exception ex)
            {
                messageService.ShowError(string.Format(Jalbeno.Core.Forms.Properties.Resources.Program_DoUpdateFailed, ex.Message));
            }
        }
        
        /// <summary>
        /// Logs go to a "log" folder in the application directory when it is writable, otherwise to
        /// a "log" folder in the user's temp path.
        /// </summary>
        private static void InitializeLogging()
        {
            DirectoryInfo applicationDirectory = new DirectoryInfo(Application.StartupPath);

            if (ts_FileTools.WriteAccessGranted(applicationDirectory))
            {
                ts_Logging.FilePath = Path.Combine(applicationDirectory.FullName, "log");
            }
            else
            {
                ts_Logging.FilePath = Path.Combine(Path.GetTempPath(), "log");
            }

            ts_Logging.LogFormat = LogFormats.Html;
            ts_Logging.FileFormat = FileFormats.TxtSeperateFileForEachSession;
            // Only warnings and more severe entries are written, as HTML, into a separate file per
            // session.
            ts_Logging.LogType = LogTypes.Warning | LogTypes.Error | LogTypes.Critical | LogTypes.Messagebox;
            ts_Logging.Overwrite = false;
            ts_Logging.MailAddress = "support@vendor.example";
        }
    }
}
