/*
 * Sets up the module when Prism loads it: Initialize registers the string resources, several named
 * implementations in the dependency container, and two views. Each view is chained to a command
 * that shows it and to the menu or toolbar actions that trigger that command. The registrar comes
 * in through the constructor and is only used inside Initialize. Both views name their report or
 * form types as assembly-qualified strings rather than type references.
 */
using System.Collections.Generic;
using Jalbeno.Core;
using Jalbeno.Core.Actions;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework.Annotations;
using Jalbeno.Chor.Forms;
using Jalbeno.DataClasses;
using Jalbeno.Core.Interfaces;
using Jalbeno.Orchester.Forms.CalculateForecastReport;
using Jalbeno.Core.Configuration;
using Jalbeno.Orchester.Forms.Management;
using Jalbeno.Dispo.Forms.Payment;
using Jalbeno.Perso.Print;
using Jalbeno.Perso.Einsatzplan;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Views;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Orchester.Forms
{
    [JalbenoProduct(JalbenoProduct.Orchester)]
    public class OrchesterModule : IModule
    {
        /// <summary>
        /// Kept from construction for the single Initialize call that uses it.
        /// </summary>
        private readonly IRegistrar m_registrar;

        /// <summary>
        /// NotNull only marks the contract and nothing checks it here, so a null registrar fails at
        /// the first call in Initialize.
        /// </summary>
        public OrchesterModule([NotNull] IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        public void Initialize()
        {
            // This runs before any registration, so the module's resource strings are in place
            // when the views and actions below are registered.
            m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);

            // Each registration gets a distinct name so several implementations of the same
            // interface can coexist and be resolved together.
            Dependency.Register<IOptionsPage, OrchestraSettingsPage>(false, "OrchestraSettings");
            // The full type name serves as the registration name, keeping it unique without a
            // separate string.
            Dependency.Register<IPersonTabControl, ctrlPersonResources>(false, typeof(ctrlPersonResources).FullName);
            Dependency.Register<IEnsembleCastViewSettings, OrchestraCastViewSettings>(false, "OrchestraCastSettings");
            // This is the same kind of named registration, written with the Type-based overload
            // instead of the generic one.
            Dependency.Register(typeof(IDailyDepartmentView), typeof(DailyBonusView), false, typeof(DailyBonusView).FullName);
            Dependency.Register<ITSDocumentArtisticReport, CalculateForcastReport>(false, "CalculateForcastReport");
            Dependency.Register<ICreateCashCommand, CreateDispoCashCommand>(false, "CreateDispoCashCommand");
            // RapportPrint is registered here as an IReport, and the rapport view below also names
            // it as its "selectedReport" through an assembly-qualified string.
            Dependency.Register<IReport, RapportPrint>(false, "RapportPrint");
            // This uses the Type-based overload again, with the full type name as the registration
            // name.
            Dependency.Register(typeof(IProductionPage), typeof(DepartmentInfoProductionPage), false, typeof(DepartmentInfoProductionPage).FullName);

            // Report types are given as assembly-qualified strings, so the class is resolved at
            // runtime and this module needs no compile-time link to it.
            m_registrar.RegisterView(new TsDocumentPreviewViewConfiguration
            {
                Id = "jalbeno.output.personsreportsview",
                ReportType = "Jalbeno.Core.Forms.Plan.PersonsReport, TS_Core.Forms"
            })
            .WithCommand(new ShowViewCommandConfiguration { Id="jalbeno.output.showpersonsreportsview"})
            .AsAction(new OutputChildActionConfiguration
            {
                Id = "mainmenu.output.showpersonsreportsview",
                LabelId = "jalbeno_output_showpersonsreportsview",
                OrderIndex = 510
            });

            // The rapport view is opened only with both permissions listed; its implementing type
            // and name generator are loaded by name from another assembly.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.rapportview",
                ImplementingType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint, TS_Perso.Forms",
                RequiredPermissions =  "Dienstplan, ZeitkontenMonat",
                ViewNameGeneratorType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint+ViewNameGenerator, TS_Perso.Forms",
                PropertyBag = new Dictionary<string, object>
                {
                    { "module", ts_Module.Dienstplan },
                    { "selectedReport", "Jalbeno.Perso.Print.RapportPrint, TS_Perso" }
                }
            })
            .WithCommand(new ShowViewCommandConfiguration { Id = "jalbeno.perso.showrapportview" })
            .AsAction(new MainToolbarActionConfiguration
            {
                Id = "maintoolbar.perso.showrapportview",
                LabelId = "Rapport",
                IconId = "rapport",
                OrderIndex = 200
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
