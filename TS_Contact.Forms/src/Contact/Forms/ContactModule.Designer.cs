using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Security;
using Jalbeno.Kontakt;

namespace Jalbeno.Contact.Forms
{
    [ModuleDependency("Contact.Shared"), JalbenoProduct(JalbenoProduct.PerformanceMaster)]
    public class ContactModule : IModule
    {
        private readonly IRegistrar m_registrar;

        #region IModule Members

        public ContactModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }
        #endregion
        public void Initialize()
        {
            Dependency.RegisterSingleton<IMailMergeService, MailMergeService>();

            m_registrar.RegisterAction(new ToolsActionConfiguration());
            m_registrar.RegisterAction(new ManagementActionConfiguration());

            //MailingView
            var mailingView = m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.contact.mailingview",
                ImplementingType = "Jalbeno.Kontakt.Forms.frmMailing, TS_Kontakt"
            });

            mailingView.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.contact.showmailingview"
            });

            //SearchPersonsView
            var searchPersonsView = m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.contact.searchpersonsview",
                ImplementingType = "Jalbeno.Kontakt.Forms.frmPersSuche, TS_Kontakt",
                RequiredPermissions = "ABPersKom",
                SingleInstance = true
            });

            var searchPersonsShowCommandConfiguration = searchPersonsView.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.contact.showsearchpersonsview"
            });

            var searchPersonsManagementChildActionConfiguration = searchPersonsShowCommandConfiguration.AsAction(new ManagementChildActionConfiguration
            {
                Id = "mainmenu.management.searchpersons",
                LabelId = "Kontaktsuche",
                OrderIndex = 1,
                IconId = "PersonsSearch"
            });

            searchPersonsManagementChildActionConfiguration.AsAction(new MainToolbarActionConfiguration
            {
                Id = "maintoolbar.searchpersons",
                LabelId = "Kontaktsuche",
                OrderIndex = 302,
                IconId = "PersonsSearch"
            });
        }
    }
}
