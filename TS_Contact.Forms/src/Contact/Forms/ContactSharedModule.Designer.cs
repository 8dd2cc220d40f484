using Microsoft.Practices.Prism.Modularity;
using System;
using System.Collections.Generic;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.PlanGenerator;
using Jalbeno.DataClasses.Security;
using Jalbeno.Kontakt.Forms.Controls;
using Jalbeno.Kontakt;

namespace Jalbeno.Contact.Forms
{
    /// <summary>
    /// Registration module for kontakt2.core
    /// </summary>
    [JalbenoProduct(JalbenoProduct.Entry), JalbenoProduct(JalbenoProduct.PerformanceMaster), JalbenoProduct(JalbenoProduct.SceneMaster),
     JalbenoProduct(JalbenoProduct.Artistic),
     JalbenoProduct(JalbenoProduct.Performance), JalbenoProduct(JalbenoProduct.CastPlanMaster), Module(ModuleName = "Contact.Shared")]
    public class ContactSharedModule : IModule
    {
        private readonly IRegistrar m_registrar;

        #region IModule Members

        public ContactSharedModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }
        #endregion

        public void Initialize()
        {
            m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);

            //Contract Export
            Dependency.RegisterSingleton<Jalbeno.Contract.IContractExportManager, Jalbeno.Contract.ContractExportManager>();

            Dependency.Register<Core.Jobs.IJob, ImportAddressDataJob>(false, "importjob");
            Dependency.Register<Core.Interfaces.IContractDataService, Kontakt.Services.ContractDataService>(true);
            Dependency.Register<Core.Interfaces.ITimeAccountEntryDataService, Core.TimeAccountEntryDataService>(true);

            Dependency.Register<Core.Interfaces.IContactService, Contact.Services.ContactService>(true);

            Dependency.Register<Core.Interfaces.IContactViewService, Kontakt.Services.ContactViewService>(true);

            Dependency.Register<Jalbeno.Contract.IContractService, Jalbeno.Contract.ContractService>(true);

            #region Adressplan

            Dependency.Register<IPlanGeneratorExtender, Kontakt.Addressplan.AddressPlanExtender>(true, "AddressPlanExtender");

            #endregion

            #region Persdaten Register

            // Bearbeiten-Ansicht der Stammdaten
            var StammdatenPages = new[]
                                  {
                                      typeof(ctrlBodyMeasurements),
                                      typeof(ctrl_PersStamm),
                                      typeof(ctrl_PersDetail),
                                      typeof(ctrlPersStatus),
                                      typeof(ctrlPersonQualification),
                                      typeof(PersonAttachmentPage),
                                      typeof(ctrl_Presse)
                                  };
            foreach (var ctrl in StammdatenPages)
                Dependency.Register(typeof(IPersonTabControl), ctrl, false, ctrl.FullName);

            #endregion

            m_registrar.RegisterAction(new ManagementActionConfiguration());
            m_registrar.RegisterAction(new OutputActionConfiguration());
            
#pragma warning disable 612,618
            var reportView = ((IViewRegistrar)m_registrar).RegisterView(new TsDocumentPreviewViewConfiguration()
#pragma warning restore 612,618
            {
                Id = "jalbeno.contact.addresslistview",
                ReportType = "Jalbeno.Contact.Forms.AddressPlan, TS_Contact.Forms"
            });

            var showViewCommand = reportView.WithCommand(new ShowViewCommandConfiguration { Id = "jalbeno.contact.showaddresslistview" });
            var showViewChildActionConfiguration=showViewCommand.AsAction(
                       new OutputChildActionConfiguration
                       {
                           Id = "mainmenu.output.showaddresslistview",
                           IconId = "Addresslist",
                           LabelId = "Adressplan",
                           OrderIndex = 401
                       });
            
            showViewChildActionConfiguration.AsAction(
                       new MainToolbarActionConfiguration
                       {
                           Id = "maintoolbar.showaddresslistview",
                           IconId = "Addresslist",
                           LabelId = "Adressplan",
                           OrderIndex = 250
                       });

            var personDetailsView = ((IViewRegistrar)m_registrar).RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.contact.persondetailsview",
                ImplementingType = "Jalbeno.Kontakt.Forms.frmPersDetail, TS_Kontakt",
                RequiredPermissions = "ABPersKom"
            });

            //SingleInstance taken out because of an incorrect behaviour of navigation when using SingleInstance = true;
            personDetailsView.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.contact.showpersondetailsview"
            });

            var personsView = ((IViewRegistrar)m_registrar).RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.contact.personsview",
                ImplementingType = "Jalbeno.Kontakt.Forms.frmPersDetail, TS_Kontakt",
                RequiredPermissions = "ABPersKom",
                //SingleInstance taken out because of an incorrect behaviour of navigation when using SingleInstance = true;
                PropertyBag = new Dictionary<string, object> {
                    {"showsearch", true}
                }
            });

            var showPersonsViewCommand = personsView.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.contact.showpersonsview"
            });

            var showPersonsViewCommand_ManagementMainmenuAction = showPersonsViewCommand.AsAction(new ManagementChildActionConfiguration
            {
                Id = "mainmenu.management.showpersonsview",
                LabelId = "Mitarbeiter/Kontakte",
                OrderIndex = 2,
                IconId = "PersonsRegister"
            });
            showPersonsViewCommand_ManagementMainmenuAction.AsAction(new MainToolbarActionConfiguration
            {
                Id = "maintoolbar.showpersonsview",
                LabelId = "Mitarbeiter/Kontakte",
                IconId = "PersonsRegister",
                Style = ActionStyle.DropDown,
                OrderIndex = 301
            });

            var propertiesPersonViewMenu = m_registrar.RegisterCommand(new ShowViewCommandConfiguration
            {
                ViewId = "jalbeno.contact.personsview",
                Id = "jalbeno.contact.showpersonsview_calendarpage",
                ViewParameters = new List<Tuple<string, string>> { Tuple.Create("TabPage", "ctrlPersStatus") }
            });

            propertiesPersonViewMenu.AsAction(new ActionConfiguration { Id = "maintoolbar.showpersonsview.calendarpage", ParentId = "maintoolbar.showpersonsview", OrderIndex = 330, LabelId = "maintoolbar_showpersonsview_calendarpage" });

            var importPersonsView = ((IViewRegistrar)m_registrar).RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.contact.importpersonsview",
                ImplementingType = "Jalbeno.Kontakt.Forms.frmImport, TS_Kontakt",
                RequiredPermissions = "VertragRolle"
            });

            var showImportPersonsViewCommand = importPersonsView.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.contact.showimportpersonsview"
            });

            showImportPersonsViewCommand.AsAction(new ToolsChildActionConfiguration
            {
                Id = "mainmenu.tools.importpersons",
                LabelId = "Mitarbeiter-/Kontaktdaten importieren",
                OrderIndex = 400
            });

            var showAutomaticPersonsImportDialog = m_registrar.RegisterCommand(new ShowDialogCommandConfiguration()
            {
                Id = "jalbeno.contact.showautomaticpersonsimportdialog",
                DialogType = "Jalbeno.Contact.Forms.Import.ContactImportConfigurationDialog, TS_Contact.Forms",
                RequiredRoles = "Konfigurieren",
            });

            showAutomaticPersonsImportDialog.AsAction(new ToolsChildActionConfiguration()
            {
                Id = "mainmenu.tools.showautomaticpersonsimportdialog",
                LabelId = "Automatischer Mitarbeiterdaten-Import",
                OrderIndex = 401,
            });
        }
    }
}
