// Stand-in for Prism 4 (Microsoft.Practices.Prism), which is not served: written from its callers.
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    /// <summary>Serves the common service locator from a Unity container.</summary>
    public class UnityServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly IUnityContainer m_container;

        public UnityServiceLocatorAdapter(IUnityContainer container)
        {
            m_container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return m_container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return m_container.ResolveAll(serviceType);
        }
    }
}
