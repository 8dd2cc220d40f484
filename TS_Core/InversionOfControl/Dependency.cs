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

        /// <summary>The registration of T under the name; null names the default one.</summary>
        public static T Resolve<T>(string name)
        {
            return Container.Resolve<T>(name);
        }

        public static object Resolve(Type type)
        {
            return Container.Resolve(type);
        }

        /// <summary>The implementations of T registered under a name.</summary>
        public static System.Collections.Generic.IEnumerable<T> ResolveAll<T>()
        {
            return Container.ResolveAll<T>();
        }

        /// <summary>Resolves T when it is registered; false (and null) otherwise.</summary>
        public static bool TryResolve<T>(out T instance) where T : class
        {
            instance = Container.IsRegistered<T>() ? Container.Resolve<T>() : null;
            return instance != null;
        }

        /// <summary>
        /// Registers TTo for TFrom under the name (when one is given) and, when defaultImplementation
        /// is true, also as the implementation resolved without a name.
        /// </summary>
        public static void Register<TFrom, TTo>(bool defaultImplementation, string name = null) where TTo : TFrom
        {
            Register(typeof(TFrom), typeof(TTo), defaultImplementation, name);
        }

        /// <summary>
        /// Registers TTo for TFrom the way the modules do: under implementingTypeName when one is given
        /// (so ResolveAll finds all of them, e.g. the jobs), else as the implementation resolved without
        /// a name; singleInstance shares one instance.
        /// </summary>
        public static void Register<TFrom, TTo>(string implementingTypeName = null, bool singleInstance = false) where TTo : TFrom
        {
            Register(typeof(TFrom), typeof(TTo), implementingTypeName, singleInstance);
        }

        /// <summary>Registers the type to for the type from, as Register&lt;TFrom, TTo&gt; does (for types known only at run time).</summary>
        public static void Register(Type from, Type to, string implementingTypeName = null, bool singleInstance = false)
        {
            if (singleInstance)
                Container.RegisterType(from, to, implementingTypeName, new ContainerControlledLifetimeManager());
            else
                Container.RegisterType(from, to, implementingTypeName);
        }

        /// <summary>Register for types known only at run time (e.g. the person tab controls a module lists).</summary>
        public static void Register(Type from, Type to, bool defaultImplementation, string name = null)
        {
            if (name != null)
            {
                Register(from, to, name);
            }
            if (defaultImplementation)
            {
                Register(from, to);
            }
        }

        /// <summary>Registers TTo as the one shared instance resolved for TFrom.</summary>
        public static void RegisterSingleton<TFrom, TTo>() where TTo : TFrom
        {
            Container.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());
        }
    }
}
