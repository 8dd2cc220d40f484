using Common.Logging;
using Jalbeno.Core.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Unity;

namespace Jalbeno.Core.InversionOfControl.Unity
{
    /// <summary>
    /// Starts the application's composition: logger, module catalog (searched at once), container, its
    /// registrations and the shell. The modules are initialized later by ts_evt.InitializeModules.
    /// </summary>
    public abstract class TsUnityBootstrapper
    {
        protected IUnityContainer Container { get; private set; }

        protected ILog Logger { get; private set; }

        protected IModuleCatalog ModuleCatalog { get; private set; }

        protected object Shell { get; private set; }

        public void Run()
        {
            Logger = CreateLogger();
            ModuleCatalog = CreateModuleCatalog();
            ModuleCatalog.Initialize();
            Container = CreateContainer();
            ConfigureContainer();
            Shell = CreateShell();
        }

        protected abstract ILog CreateLogger();

        protected abstract IModuleCatalog CreateModuleCatalog();

        protected abstract IUnityContainer CreateContainer();

        /// <summary>Registers the catalog, and Prism's module manager as the application's one.</summary>
        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance(ModuleCatalog);
            Container.RegisterFactory<Microsoft.Practices.Prism.Modularity.IModuleManager>(c => c.Resolve<Modularity.IModuleManager>());
        }

        protected abstract object CreateShell();
    }
}
