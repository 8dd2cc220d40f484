using System;
using System.Collections.Generic;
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

        public static object Resolve(Type type)
        {
            return Container.Resolve(type);
        }

        /// <summary>The registration of T under the name (the default one for null); default(T) when there is none.</summary>
        public static T Resolve<T>(string name)
        {
            return Container.IsRegistered<T>(name) || (name == null && !typeof(T).IsInterface && !typeof(T).IsAbstract) ? Container.Resolve<T>(name) : default(T);
        }

        /// <summary>Resolves T; false (and default) when that fails.</summary>
        public static bool TryResolve<T>(out T instance)
        {
            try
            {
                instance = Container.Resolve<T>();
                return true;
            }
            catch (ResolutionFailedException)
            {
                instance = default(T);
                return false;
            }
        }

        /// <summary>All named registrations of T.</summary>
        public static IEnumerable<T> ResolveAll<T>()
        {
            return Container.ResolveAll<T>();
        }

        /// <summary>Registers TTo as the implementation of TFrom resolved without a name.</summary>
        public static void Register<TFrom, TTo>() where TTo : TFrom
        {
            Container.RegisterType<TFrom, TTo>();
        }

        /// <summary>
        /// Registers TTo for TFrom under the name (when one is given) and, when defaultImplementation
        /// is true, also as the implementation resolved without a name.
        /// </summary>
        public static void Register<TFrom, TTo>(bool defaultImplementation, string name = null) where TTo : TFrom
        {
            if (name != null)
            {
                Container.RegisterType<TFrom, TTo>(name);
            }
            if (defaultImplementation)
            {
                Container.RegisterType<TFrom, TTo>();
            }
        }

        /// <summary>Registers TTo as the one shared instance resolved for TFrom.</summary>
        public static void RegisterSingleton<TFrom, TTo>() where TTo : TFrom
        {
            Container.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());
        }
    }
}
