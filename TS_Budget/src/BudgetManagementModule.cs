/*
 * Adds a budget management screen to the management menu when Prism initializes this module.
 * Initialize first registers an output action configuration. It then chains three registrations:
 * RegisterView returns a command registrar, WithCommand adds a show-view command and returns an
 * action registrar, and AsAction attaches a menu entry that fires that command. The class carries
 * two JalbenoProduct attributes.
 */
using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Budget
{
    [JalbenoProduct(JalbenoProduct.DispoManagement)]
    [JalbenoProduct(JalbenoProduct.Management)]
    public class BudgetManagementModule : IModule
    {
        private readonly IRegistrar m_registrar;

        /// <summary>
        /// Only stores the injected registrar, because all registration is deferred until Prism
        /// calls Initialize.
        /// </summary>
        public BudgetManagementModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        #region IModule-Members
        public void Initialize()
        {
            m_registrar.RegisterAction(new OutputActionConfiguration());

            // The implementing type is given as an assembly-qualified "type, assembly" string, not
            // a Type, so the view class is named only by text here.
            ICommandRegistrar viewCommandRegistrar = m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.Budget.BudgetManagementView",
                ImplementingType = "Jalbeno.Budget.Forms.BudgetManagementView, TS_Budget"

            });

            IActionRegistrar actionRegistrar = viewCommandRegistrar.WithCommand(new ShowViewCommandConfiguration { Id = "jalbeno.Budget.ShowBudgetManagementView" });

            // The menu action carries no CommandId of its own because AsAction binds it to the
            // command registered on the line above.
            actionRegistrar.AsAction(new ManagementChildActionConfiguration
            {
                Id = "mainmenu.management.ShowBudgetManagementView",
                LabelId = "mainmenu_management_ShowBudgetManagementView",
                OrderIndex = 225
            });


        }
        #endregion    
    }
}
