/*
 * A Prism module that Prism initializes after the modules it depends on; its only work is
 * registering DispoCastViewSettings as an implementation of IEnsembleCastViewSettings in the
 * dependency container.
 */
namespace Jalbeno.Chor
{
    /// <exclude></exclude>
    [Microsoft.Practices.Prism.Modularity.ModuleDependency("ArtisticModule")]
    [Microsoft.Practices.Prism.Modularity.ModuleDependency("DispositionModule")]
    [Jalbeno.Core.JalbenoProduct(Jalbeno.DataClasses.Security.JalbenoProduct.Chor)]
    public class DispoModuleTemp : Microsoft.Practices.Prism.Modularity.IModule
    {
        private readonly Jalbeno.Core.IRegistrar m_registrar;

        /// <exclude></exclude>
        public DispoModuleTemp(Jalbeno.Core.IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        #region IModule Members

        public void Initialize()
        {
            // The registration carries the name "DispoCastSettings", so resolving by that name
            // returns this implementation.
            Jalbeno.Core.InversionOfControl.Dependency.Register<Forms.IEnsembleCastViewSettings, Forms.DispoCastViewSettings>(false, "DispoCastSettings");
        }

        #endregion

    }
}
