using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Logging;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.InversionOfControl.Unity;
using Jalbeno.Core.InversionOfControl.Unity.Logging;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Unity;
using Unity.Lifetime;

namespace Jalbeno.Tests.Start
{
    /// <summary>
    /// Starts the program behind its licence check, for the job tests of every part: it does what
    /// Program.Main does before and after VerifyLicense (container, connection by the profile "local" of
    /// ApplicationConfig.xml and the command-line arguments, ts_evt, Bootstrapper, InitializeModules with
    /// all products, shell). Needs the database of db/create (login from JALBENO_DB_USER and
    /// JALBENO_DB_PASSWORD, default jalbeno/jalbeno; JALBENO_DB names another database). Tests that use it belong to the collection
    /// <see cref="Collection"/>, so they do not start the program at the same time, e.g.
    /// <c>[Collection(ProgramStart.Collection)]</c> and <c>ProgramStart.InProgramDomain(() => { ProgramStart.Start(...); ... });</c>.
    /// </summary>
    public static class ProgramStart
    {
        public const string Collection = "Program";

        public static readonly Type Program = typeof(Bootstrapper).Assembly.GetType("Jalbeno.Program", true);

        public static string[] Arguments
        {
            get
            {
                return new[]
                {
                    "/profile", "local",
                    "/username", Environment.GetEnvironmentVariable("JALBENO_DB_USER") ?? "jalbeno",
                    "/password", Environment.GetEnvironmentVariable("JALBENO_DB_PASSWORD") ?? "jalbeno"
                };
            }
        }

        /// <summary>The container Program.Main builds before the login.</summary>
        public static UnityContainer CreateProgramContainer(IMessageService messageService)
        {
            UnityContainer c = new UnityContainer();
            c.AddNewExtension<BuildTracking>().AddNewExtension<LogCreation<ILog, CommonLoggingLogFactory>>();
            c.RegisterInstance(messageService, new ContainerControlledLifetimeManager());
            c.RegisterInstance(new UserSettings(), new ContainerControlledLifetimeManager());
            c.RegisterInstance(ApplicationConfig.LoadFromFile(ApplicationConfig.DefaultConfigFile), new ContainerControlledLifetimeManager());
            return c;
        }

        /// <summary>Program.GetConnectionInfo for the arguments, and the connection Program.Main then opens.</summary>
        public static TsDBA Connect(string[] arguments)
        {
            ConnectionInfo connectionInfo = new ConnectionInfo();
            object[] parameters = { arguments, ApplicationConfig.LoadFromFile(ApplicationConfig.DefaultConfigFile), new UserSettings(), connectionInfo };
            if (!(bool)Invoke("GetConnectionInfo", parameters))
            {
                throw new InvalidOperationException("No connection profile for the arguments.");
            }
            connectionInfo = (ConnectionInfo)parameters[3];
            connectionInfo.DatabaseName = Environment.GetEnvironmentVariable("JALBENO_DB") ?? connectionInfo.DatabaseName;
            return new TsDBA(connectionInfo, connectionInfo.ServerType);
        }

        /// <summary>Connects and sets the global connection and security, as Program.Main does before VerifyLicense.</summary>
        public static void Login()
        {
            ts_evt.aktConnection = Connect(Arguments);
            ts_evt.Security = new ts_Security();
        }

        /// <summary>The start behind the licence check; returns the shell, whose ShowMainWindow runs the main window.</summary>
        public static IShell Start(IMessageService messageService, IEnumerable<JalbenoProduct> products = null)
        {
            UnityContainer c = CreateProgramContainer(messageService);
            Login();
            new Bootstrapper(c).Run();
            ts_evt.InitializeModules(products ?? Enum.GetValues(typeof(JalbenoProduct)).Cast<JalbenoProduct>());
            return Dependency.Resolve<IShell>();
        }

        /// <summary>
        /// Runs the action in the program's application domain, whose entry assembly lies in the tests'
        /// folder as Jalbeno.exe lies in bin/ (Bootstrapper finds the modules next to the entry assembly).
        /// The domain is made once and kept (Windows Forms under Mono does not survive unloading it);
        /// each Start there builds its container and global state anew. Exceptions, failed assertions
        /// included, come back to the caller.
        /// </summary>
        public static void InProgramDomain(CrossAppDomainDelegate action)
        {
            s_domain.Value.DoCallBack(action);
        }

        private static readonly Lazy<AppDomain> s_domain = new Lazy<AppDomain>(() =>
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain("Jalbeno", null, new AppDomainSetup { ApplicationBase = folder });
            domain.ExecuteAssembly(System.IO.Path.Combine(folder, "Jalbeno.StartHost.exe"));
            return domain;
        });

        /// <summary>Calls a private static method of Program (chosen by name and number of parameters).</summary>
        public static object Invoke(string method, object[] parameters)
        {
            try
            {
                return Program.GetMethods(BindingFlags.NonPublic | BindingFlags.Static)
                              .Single(m => m.Name == method && m.GetParameters().Length == parameters.Length)
                              .Invoke(null, parameters);
            }
            catch (TargetInvocationException exception)
            {
                throw exception.InnerException;
            }
        }
    }
}
