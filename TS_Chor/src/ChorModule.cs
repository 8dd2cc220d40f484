/*
 * Prism module that, when Initialize is called, registers the Chor product's string resources,
 * dependency mappings, action configurations and views. The registrar passed to the constructor
 * handles resources, actions and views, while interface-to-implementation mappings go to the
 * static Dependency container under string keys. Each view is declared by a fluent chain: a view
 * configuration, then a show command, then one or more menu or toolbar actions bound to that
 * command.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Chor.Forms;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Forms.Payment;
using Jalbeno.Perso.Einsatzplan;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Perso.Print;

namespace Jalbeno.Chor
{
    [JalbenoProduct(JalbenoProduct.Chor)]
    public class ChorModule : IModule
    {
        private readonly IRegistrar m_registrar;

        /// <summary>
        /// The registrar is only stored here and is used later in Initialize.
        /// </summary>
        public ChorModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        public void Initialize()
        {
            // Adds this assembly's resource manager to the registrar's string resources.
            m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);

            Dependency.Register<ICreateCashCommand, CreateDispoCashCommand>(false, "CreateDispoCashCommand");
            Dependency.Register<IRoleExtendingInformationPage, ctrlRoleQualification>(false, "RoleQualifications");
            Dependency.Register<IEnsembleCastViewSettings, ChorCastViewSettings>(false, "ChorCastSettings");
            // Uses the non-generic overload, keyed by the implementing type's full name rather
            // than a literal string.
            Dependency.Register(typeof(IDailyDepartmentView), typeof(DailyBonusView), false, typeof(DailyBonusView).FullName);

            m_registrar
                .RegisterAction(new DispoActionConfiguration());

            m_registrar
                .RegisterAction(new OutputActionConfiguration());

            m_registrar
                .RegisterAction(new ManagementActionConfiguration());

            // RapportPrint is registered here as a report and is also named below as the rapport
            // view's selected report.
            Dependency.Register<IReport, RapportPrint>(false, "RapportPrint");

            Dependency.Register(typeof(IProductionPage), typeof(DepartmentInfoProductionPage), false, typeof(DepartmentInfoProductionPage).FullName);

            // The report type is given as an assembly-qualified name string in the form "Type,
            // Assembly".
            m_registrar.RegisterView(new TsDocumentPreviewViewConfiguration
            {
                Id = "jalbeno.output.personsreportsview",
                ReportType = "Jalbeno.Core.Forms.Plan.PersonsReport, TS_Core.Forms"
            })
                .WithCommand(new ShowViewCommandConfiguration { Id = "jalbeno.output.showpersonsreportsview" })
                .AsAction(new OutputChildActionConfiguration
                {
                    Id = "mainmenu.output.showpersonsreportsview",
                    LabelId = "jalbeno_output_showpersonsreportsview",
                    OrderIndex = 510
                });

            // The rapport view opens the Perso print form with a property bag that selects the
            // ChorPerso module and RapportPrint. The report name is built at runtime as "FullName,
            // AssemblyName", the same form as the literal type strings. The view's one show
            // command is exposed twice, as a main toolbar button and as an output menu entry.
            m_registrar.RegisterView(new ViewConfiguration
                {
                    Id = "jalbeno.perso.rapportview",
                    ImplementingType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint, TS_Perso.Forms",
                    RequiredPermissions = "Dienstplan, ZeitkontenMonat",
                    ViewNameGeneratorType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint+ViewNameGenerator, TS_Perso.Forms",
                    PropertyBag = new Dictionary<string, object>
                    {
                        { "module", ts_Module.ChorPerso },
                        { "selectedReport", typeof(RapportPrint).FullName + ", " + typeof(RapportPrint).Assembly.GetName().Name }
                    }
                })
                .WithCommand(new ShowViewCommandConfiguration { Id = "jalbeno.perso.showrapportview" })
                .AsAction(new MainToolbarActionConfiguration
                {
                    Id = "maintoolbar.perso.showrapportview",
                    LabelId = "Rapport",
                    IconId = "rapport",
                    OrderIndex = 210
                })
                .AsAction(new OutputChildActionConfiguration
                {
                    Id = "mainmenu.output.showrapportview",
                    OrderIndex = 311,
                    LabelId = "Rapport",
                    IconId = "rapport"
                });
        }
    }
}
