// Stand-in for Prism 4 (Microsoft.Practices.Prism), which is not served: written from its callers.
using System;
using Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    /// <summary>Helpers on the Unity container.</summary>
    public static class UnityContainerHelper
    {
        /// <summary>True when the container or one of its parents has a registration for the type.</summary>
        public static bool IsTypeRegistered(this IUnityContainer container, Type type)
        {
            return container.IsRegistered(type);
        }
    }
}
