using System;
using Microsoft.Practices.Prism.Modularity;
using Unity;

namespace Jalbeno.CompositeExtensions
{
    /// <summary>
    /// Builds the module through the container (so its constructor gets its services) and initializes it;
    /// a failure goes to the module load error strategy.
    /// </summary>
    public class CustomModuleInitializer : IModuleInitializer
    {
        private readonly IUnityContainer m_container;
        private readonly IModuleLoadErrorStrategy m_errorStrategy;

        public CustomModuleInitializer(IUnityContainer container, IModuleLoadErrorStrategy errorStrategy)
        {
            m_container = container;
            m_errorStrategy = errorStrategy;
        }

        public void Initialize(ModuleInfo moduleInfo)
        {
            try
            {
                IModule module = (IModule)m_container.Resolve(Type.GetType(moduleInfo.ModuleType, true));
                module.Initialize();
            }
            catch (Exception exception)
            {
                m_errorStrategy.HandleError(moduleInfo, exception);
            }
        }
    }
}
