/*
 * Registers the budget module's string resources, report types and menu entries when Prism
 * initializes it. Two report classes are registered in the dependency container under
 * ITSDocumentArtisticReport, each keyed by its full type name. An output dropdown labelled Budget
 * gets two report items. Both items run the same "jalbeno.dispo.showartisticreport" command and
 * differ only in the "reporttype" parameter, an assembly-qualified class name. A toolbar separator
 * is also registered. A performance list view is then wired through the view, command and action
 * chain.
 */
using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Budget.Forms;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Budget
{
    [JalbenoProduct(JalbenoProduct.Budget)]
    public class BudgetModule : IModule
    {
        #region Fields

        private readonly IRegistrar m_registrar;
        private readonly IResourceService m_resourceService;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the injected services; nothing is registered until Initialize runs.
        /// </summary>
        public BudgetModule(IRegistrar registrar, IResourceService resourceService)
        {
            m_registrar = registrar;
            m_resourceService = resourceService;
        }

        #endregion

        #region IModule-Members

        public void Initialize()
        {
            // Registers this assembly's string resources before any of the actions below, which
            // refer to their text by LabelId.
            m_resourceService.RegisterStringResources(Properties.Resources.ResourceManager);
            // Both reports share one interface, so the full type name serves as the registration
            // key that tells them apart.
            Dependency.Register<ITSDocumentArtisticReport, PerformanceCostsIncomeRapport>(false, typeof(PerformanceCostsIncomeRapport).FullName); 
            Dependency.Register<ITSDocumentArtisticReport, PrintContract>(false, typeof(PrintContract).FullName);

            m_registrar.RegisterAction(new OutputActionConfiguration());
            // This dropdown's Id is the ParentId of the two report items registered below, so
            // renaming it requires changing both of them.
            m_registrar.RegisterAction(new OutputChildActionConfiguration
                                           {
                                               Id = "mainmenu.output.budget",
                                               OrderIndex = 700,
                                               LabelId = "Budget",
                                               Style = ActionStyle.Dropdown
                                           });

            // Runs a generic report command instead of a dedicated one; the report to produce is
            // chosen by the "reporttype" string, "Jalbeno.Budget.PrintContract, TS_Budget".
            m_registrar.RegisterAction(new ActionConfiguration()
                                           {
                                               Id = "mainmenu.output.budget.printdispocontracts",
                                               LabelId = "mainmenu_output_budget_printdispocontracts_Caption",
                                               OrderIndex = 20,
                                               CommandId = "jalbeno.dispo.showartisticreport",
                                               ParentId = "mainmenu.output.budget",
                                               CommandParameters = new System.Collections.Generic.Dictionary<string, string>() { { "reporttype", "Jalbeno.Budget.PrintContract, TS_Budget" } }
                                           });

            // OrderIndex 611 is one below the 612 of the budget list action registered below.
            m_registrar.RegisterAction(new DispoChildActionConfiguration
                                           {
                                               Id = "maintoolbar.core.separator.budget",
                                               OrderIndex = 611,
                                               Style = ActionStyle.Separator
                                           });

            // The view type is given by name in "type, assembly" form, and the returned registrar
            // is used to attach the show command.
            ICommandRegistrar viewCommandRegistrar = m_registrar.RegisterView(new ViewConfiguration
                                                                                  {
                                                                                      Id = "jalbeno.budget.list",
                                                                                      ImplementingType = "Jalbeno.Budget.Forms.frmBudgetPerformances, TS_Budget"
                                                                                  });
            IActionRegistrar actionRegistrar = viewCommandRegistrar.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.budget.listview"
            });

            // AsAction ties this entry to the "jalbeno.budget.listview" command, so it needs no
            // CommandId.
            actionRegistrar.AsAction(new DispoChildActionConfiguration
                                          {
                                              Id = "mainmenu.budget.list",
                                              LabelId = "budget.performanceList",
                                              OrderIndex = 612
                                          });

            // Second item in the Budget dropdown, with OrderIndex 99 against 20 for the contract
            // item. It reuses the same command with a different report class.
            m_registrar.RegisterAction(new ActionConfiguration()
            {
                Id = "mainmenu.output.budget.showbudgetcostincomeview",
                LabelId = "mainmenu_output_budget_showbudgetcostincomeview",
                OrderIndex = 99,
                CommandId = "jalbeno.dispo.showartisticreport",
                ParentId = "mainmenu.output.budget",
                CommandParameters = new System.Collections.Generic.Dictionary<string, string>() { { "reporttype", "Jalbeno.Budget.PerformanceCostsIncomeRapport, TS_Budget" } }
            });
        }
        #endregion
    }
}
