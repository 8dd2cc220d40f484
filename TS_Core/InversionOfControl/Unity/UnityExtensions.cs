using CommonServiceLocator;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;

namespace Jalbeno.Core.InversionOfControl.Unity
{
    /// <summary>Helpers that tie a Unity container to the application.</summary>
    public static class UnityExtensions
    {
        /// <summary>Makes the container the one of Dependency and of the common service locator.</summary>
        public static void InitializeServiceLocator(IUnityContainer container)
        {
            UnityServiceLocatorAdapter locator = new UnityServiceLocatorAdapter(container);
            ServiceLocator.SetLocatorProvider(() => locator);
            Dependency.Container = container;
        }

        /// <summary>A child container of the container (Unity 5 offers it only through IUnityContainer).</summary>
        public static IUnityContainer CreateChildContainer(this UnityContainer container)
        {
            return ((IUnityContainer)container).CreateChildContainer();
        }
    }
}
