using Unity;
using Unity.Lifetime;

namespace Jalbeno.Core.InversionOfControl
{
    /// <summary>
    /// The container of the running application for code that is not built by it (modules, forms,
    /// static helpers); the bootstrapper sets it through UnityExtensions.InitializeServiceLocator.
    /// </summary>
    public static class Dependency
    {
        internal static IUnityContainer Container { get; set; }

        public static T Resolve<T>()
        {
            return Container.Resolve<T>();
        }

        /// <summary>Registers TTo for TFrom under the name, as one shared instance when singleton is true.</summary>
        public static void Register<TFrom, TTo>(bool singleton, string name) where TTo : TFrom
        {
            if (singleton)
            {
                Container.RegisterType<TFrom, TTo>(name, new ContainerControlledLifetimeManager());
            }
            else
            {
                Container.RegisterType<TFrom, TTo>(name);
            }
        }
    }
}
