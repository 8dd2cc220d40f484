using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Contract;
using Jalbeno.Contract.Export;
using Jalbeno.Contract.Export.Csv;
using Jalbeno.Contract.Export.FixedFieldLength;
using Jalbeno.Contract.Forms.Export;
using Jalbeno.Contract.Forms.Settings;
#if CONTRACT_WPF_DASHBOARDPAGES
using Jalbeno.Contract.Wpf.DashboardPages;
#endif
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses.Security;
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Forms.Services;
#endif
using Jalbeno.Dispo.Wpf.DashboardPages;
using Jalbeno.Framework.Annotations;
using Jalbeno.Kontakt.Contracts;

namespace Jalbeno.Contact.Forms
{
    /// <summary>
    /// The module loads only for the Contract edition, and it declares a dependency on the
    /// "Contact.Shared" module, which it needs to be loaded first.
    /// </summary>
    [JalbenoProduct(JalbenoProduct.Contract),UsedImplicitly, ModuleDependency("Contact.Shared")]
    public class ContractModule : IModule
    {
        private readonly IRegistrar m_registrar;

        public ContractModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        #region IModule Members

        /// <summary>
        /// Registers the contract exports, option pages, export job, tracking view and dashboard
        /// providers.
        /// </summary>
        public void Initialize()
        {
            m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);

            // The three export formats share IContractExport and are kept apart only by their
            // names.
            Dependency.Register<IContractExport, ArnoHrContractExport>(false, "ArnoHrContractExport");
            Dependency.Register<IContractExport, FixedFieldLengthContractExport>(false, "FixedFieldLengthContractExport");
            Dependency.Register<IContractExport, CsvContractExport>(false, "CsvContractExport");

            // Both option pages go under IOptionsPage, each keyed by its class name.
            Dependency.Register<IOptionsPage, ContractValidationOptionPage>(false, "ContractValidationOptionPage");
            Dependency.Register<IOptionsPage, ContractExportView>(false, "ContractExportView");

            // The export job is registered under IJob with its own name.
            Dependency.Register<IJob, ContractExportJob>(false, "ContractExportJob"); 


            //ContractTrackingView 
            var ctView = m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.dispo.ContractTrackingView",
                ImplementingType = "Jalbeno.Kontakt.Contracts.ContractTrackingView, TS_Kontakt",
                ViewSecurityPolicyType = "Jalbeno.Kontakt.Contracts.ContractTrackingViewSecurityPolicy, TS_Kontakt"
            });

            // The show command is kept so that a management menu entry can be attached to it.
            var contractView = ctView.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.dispo.showContractTrackingView"
            });

            // OrderIndex 4 places contract tracking among the management menu entries.
            contractView.AsAction(new Core.ActionConfigurations.ManagementChildActionConfiguration
            {
                Id = "mainmenu.management.showContractTrackingView",
                LabelId = "ContractTracking",
                OrderIndex = 4,
            });


            // Each dashboard provider is paired with a singleton notification service, so one
            // service instance is shared by all its users.
            Dependency.Register<IDashboardViewProvider, ContractTrackingDashboardViewProvider>(false, "ContractTrackingDashboardViewProvider");
#if TS_DISPO_FORMS
            Dependency.RegisterSingleton<IContractTrackingNotifyService, ContractTrackingNotifyService>();
#endif

#if CONTRACT_WPF_DASHBOARDPAGES
            Dependency.Register<IDashboardViewProvider, ContractValidationDashboardViewProvider>(false, "ContractValidationDashboardViewProvider");
#endif
            Dependency.RegisterSingleton<IContractNotificationService, ContractNotificationService>();
        }

        #endregion
    }

}
