/*
 * Registers the works library with the host when the module is initialised: string resources, a
 * named page for work versions, the management menu action, two views with their show commands,
 * and a create-work command. Views and commands are identified by string ids and name their
 * implementing types as assembly-qualified strings, so the compiler does not check them and
 * renaming a class breaks them silently.
 */
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Security;
using Jalbeno.Library.Forms.Works;
using Jalbeno.Library.Works;
using Microsoft.Practices.Prism.Modularity;

namespace Jalbeno.Library.Forms
{
    /// <summary>
    /// The works library of the Artistic product: the works management view with its entry in the
    /// management menu, the work details view with its version pages, and the command that creates a work.
    /// </summary>
    [JalbenoProduct(JalbenoProduct.Artistic)]
    [Module(ModuleName = "Library.Works")]
    public class LibraryModule : IModule
    {
        /// <summary>
        /// Receives all registrations; it is set once by the constructor and used in Initialize.
        /// </summary>
        private readonly IRegistrar m_registrar;

        public LibraryModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        public void Initialize()
        {
            // Registered before the views and actions that carry label ids.
            m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);

            // A named registration, so other IWorkVersionPage implementations can sit beside this
            // one under other names.
            Dependency.Register<IWorkVersionPage, WorkVersionBasicDataPage>(false, "WorkVersionBasicDataPage");

            // The management action is registered before the child action that the works view adds
            // under it.
            m_registrar.RegisterAction(new ManagementActionConfiguration());

            // The chain registers the view, a command that shows it, and that command as a
            // management menu entry at OrderIndex 110.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.library.WorksManagementView",
                ImplementingType = "Jalbeno.Library.Forms.Works.WorksManagementView, TS_Library.Forms"
            }).WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.library.ShowWorksManagementView"
            }).AsAction(new ManagementChildActionConfiguration
            {
                Id = "mainmenu.management.ShowWorksManagementView",
                LabelId = "mainmenu_management_showworksmanagementview",
                OrderIndex = 110
            });

            // The part after + names a type nested in WorkDetailsView; this view gets a show
            // command but no menu entry.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.library.WorkDetailsView",
                ImplementingType = "Jalbeno.Library.Forms.Works.WorkDetailsView, TS_Library.Forms",
                ViewNameGeneratorType = "Jalbeno.Library.Forms.Works.WorkDetailsView+ViewNameGenerator, TS_Library.Forms"
            }).WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.library.ShowWorkDetailsView"
            });

            // This command has no view or menu entry here and is reached by its id.
            m_registrar.RegisterCommand(new CommandConfiguration
            {
                Id = "jalbeno.library.CreateNewWork",
                ImplementingTypeName = "Jalbeno.Library.Forms.Works.CreateNewWorkCommand, TS_Library.Forms"
            });
        }
    }
}
