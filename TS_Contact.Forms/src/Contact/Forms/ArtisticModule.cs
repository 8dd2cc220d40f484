using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Core;
using Jalbeno.Core.Actions;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.PlanGenerator;
using Jalbeno.DataClasses.Security;
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Productions;
#endif
using Jalbeno.Kontakt.Forms.Controls;
using Jalbeno.Library.Works;

namespace Jalbeno.Contact.Forms
{
    /// <summary>
    /// Modul im Kontakt.Client, das die Funktionalitäten bzw. GUI's im Bereich Besetzung bereitstellt.
    /// </summary>
    [Jalbeno.Core.JalbenoProduct(JalbenoProduct.SceneMaster), Jalbeno.Core.JalbenoProduct(JalbenoProduct.Performance),
        Jalbeno.Core.JalbenoProduct(JalbenoProduct.Artistic), Jalbeno.Core.JalbenoProduct(JalbenoProduct.Entry), Module(ModuleName = "ArtisticModule")]
    public class ArtisticModule : IModule
    {
        private readonly IRegistrar m_registrar;

        public ArtisticModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        #region IModule Members

        /// <summary>
        /// Registers everything this module contributes. The named registrations use each type's
        /// full name or a fixed string as the key, so several implementations can sit under one
        /// interface.
        /// </summary>
        public void Initialize()
        {
            m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);

            //Rollen Boni
            Dependency.Register<IRoleExtendingInformationPage, Chor.Forms.ctrlRoleBonus>(false, "RoleBonuses");
#if TS_DISPO_FORMS

            // The name "WorkVersionRolesPage" is the key for this page among other
            // IWorkVersionPage registrations.
            Dependency.Register<IWorkVersionPage, Dispo.Forms.Works.WorkVersionRolesPage>(false, "WorkVersionRolesPage");

            // Keyed by the report type's full name, so moving or renaming the class also changes
            // its registration key.
            Dependency.Register<ITSDocumentArtisticReport, Dispo.Forms.Cast.CollectiveDutyReport>(false, typeof (Dispo.Forms.Cast.CollectiveDutyReport).FullName);
#endif

            //Ersatzkraftfenster über MainToolbar
            #region Personalausfallfenster

            m_registrar.RegisterCommand(new CommandConfiguration
                                            {
                                                Id = "Jalbeno.Chor.ShowCastReplacementsDialogCommand",
                                                ImplementingTypeName = "Jalbeno.Chor.Forms.ShowCastReplacementsDialogCommand, TS_Chor"
                                            });

            #endregion

            // The returned view configuration is kept so that a show command and a menu entry can
            // be attached to it below.
            var artReportView = m_registrar.RegisterView(new TsDocumentPreviewViewConfiguration
                                                             {
                                                                 Id = "jalbeno.dispo.artisticreport",
                                                                 ReportType = "Jalbeno.Core.Forms.TSDocumentArtisticReportSelection, TS_Core.Forms"
                                                             });
            
            // The output menu entry gets OrderIndex 110, which sets its place among the other
            // output entries.
            artReportView.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.dispo.showartisticreport"
            }).AsAction(new OutputChildActionConfiguration
            {
                Id = "mainmenu.output.showartisticreportview",
                LabelId = "mainmenu_output_showartisticreportview",
                OrderIndex = 110
            });

            // SingleInstance is true, so the productions screen is meant to open once, not as a
            // new window per call.
            var productionsView = m_registrar.RegisterView(new ViewConfiguration
                                                               {
                                                                   Id = "jalbeno.dispo.productionsview",
                                                                   ImplementingType =
                                                                       "Jalbeno.Dispo.Forms.Productions.frmProductions, TS_Dispo.Forms",
                                                                   SingleInstance = true
                                                               });

            // One show command feeds two entries. The management menu uses OrderIndex 100 and the
            // main toolbar uses 300, and both reuse the label "Produktionen" and the icon
            // "Production".
            productionsView.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.dispo.showproductionsview"
            }).AsAction(new ManagementChildActionConfiguration
            {
                Id = "mainmenu.management.showproductionsview",
                IconId = "Production",
                LabelId = "Produktionen",
                OrderIndex = 100
            }).AsAction(new Core.ActionConfigurations.MainToolbarActionConfiguration
            {
                Id = "maintoolbar.dispo.showproductionsview",
                LabelId = "Produktionen",
                IconId = "Production",
                OrderIndex = 300
            });

            //ProductionOverview

            var departmentBasedInformationView = m_registrar.RegisterView(new ViewConfiguration
                                                                              {
                                                                                  Id =
                                                                                      "jalbeno.dispo.departmentbasedinformationview",
                                                                                  ImplementingType =
                                                                                      "Jalbeno.Dispo.Forms.Productions.DepartmentBasedInformationPage, TS_Dispo.Forms",
                                                                                  SingleInstance =
                                                                                      true
                                                                              });

            // This menu entry also uses OrderIndex 100, the same as the productions entry in the
            // same management menu, so their relative order is not set by this value.
            departmentBasedInformationView.WithCommand(new ShowViewCommandConfiguration
            {
                Id =
                    "jalbeno.dispo.showdepartmentbasedinformationview"
            }).AsAction(new ManagementChildActionConfiguration
            {
                Id = "mainmenu.management.showdepartmentbasedinformationview",
                LabelId =
                    "ArtisticModule_DepartmentBasedProductionInformationView_Label",

                OrderIndex = 100
            });

            #region Besetzung

            // The ids here are spelled "artisitc". They are plain strings, so any other reference
            // to this view or its command must use the same spelling.
            var artisticCastView = m_registrar.RegisterView(new ViewConfiguration
                                                                {
                                                                    Id = "jalbeno.artisitc.artisitccastview",
                                                                    ImplementingType = "Jalbeno.Chor.Forms.frmMABesetzung, TS_Chor"
                                                                });

            // The toolbar entry (OrderIndex 125) and the dispo menu entry (OrderIndex 510) share
            // one command and one icon.
            artisticCastView.WithCommand(new ShowViewCommandConfiguration
                                             {
                                                 Id = "jalbeno.artisitc.showartisitccastview"
                                             }).AsAction(new Jalbeno.Core.ActionConfigurations.MainToolbarActionConfiguration
                                                            {
                                                                Id = "maintoolbar.chor.showartisitccastview",
                                                                LabelId = "maintoolbar_chor_showartisitccastview",
                                                                IconId = "ScheduleWith3Person",
                                                                OrderIndex = 125
                                                            }).AsAction(new DispoChildActionConfiguration
                                                                            {
                                                                                Id =
                                                                                    "mainmenu.dispo.showartisitccastview",
                                                                                LabelId =
                                                                                    "mainmenu_dispo_showartisitccastview",
                                                                                OrderIndex = 510,IconId = "ScheduleWith3Person"
                                                                            });

            #region PersonalAusfall

            // This view is registered without a command or action, so nothing in this module opens
            // it from the menu or toolbar.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "Jalbeno.Artistic.EnsembleCastBonusPerActivityView",
                ImplementingType = "Jalbeno.Chor.Forms.EnsembleCastBonusPerActivityView, TS_Chor"
            });

            #endregion

            #endregion

            // The production manager is a singleton, so every resolve of IProductionManager
            // returns one shared instance.
#if TS_DISPO_FORMS
            Dependency.RegisterSingleton<IProductionManager, ProductionManager>();
#endif

            #region Wartezeiten

            // Both this control and ctrl_PersonCast below are registered under
            // IPersonAppointmentDetailView. Their full type names keep the two entries apart.
            Dependency.Register<IPersonAppointmentDetailView, ctrl_Absent>(false, typeof (ctrl_Absent).FullName);

            #endregion

            #region TasCast

            Dependency.Register<IPersonAppointmentDetailView, ctrl_PersonCast>(false, typeof (ctrl_PersonCast).FullName);

            #endregion

            // The following services are registered unnamed, with the first argument set to true
            // unlike the keyed page registrations.
            Dependency.Register<IPersStatusViewService, Forms.Services.PersStatusViewService>(true);

            Dependency.Register<IPersStateService, Contact.Services.PersStateService>(true);

#if TS_DISPO_FORMS
            Dependency.Register<IActivityBasedPlanGeneratorService, ActivityBasedPlanGeneratorService>(true);
#endif

            //Register ICastViewService
            Dependency.Register<ICastViewService, Core.Forms.Services.CastViewService>(true);

#if TS_DISPO_FORMS
            #region Produktionsregistrierung

            // Bearbeiten-Ansicht der Produktionsdaten
            var productionPages = new[]
                                  {
                                      typeof(Dispo.Forms.Productions.BasicProductionPage),
                                      typeof(Dispo.Forms.Productions.CastProductionPage),
                                      typeof(Dispo.Forms.Productions.CheckListProductionPage)
                                  };
            // Each production edit page is registered under IProductionPage, keyed by its full
            // type name.
            foreach (var ctrl in productionPages)
            {
                // Adding a page type to the array above is enough to register it. Two identical
                // entries would give the same key twice.
                Dependency.Register(typeof(IProductionPage), ctrl, false, ctrl.FullName);
            }

            #endregion
#endif
        }

        #endregion
    }
}
