/*
 * Registers the personnel module's services, views, commands, menu and toolbar actions, reports,
 * jobs and wage-data export providers with the host when the module is initialized. The
 * constructor only stores the registrar and shell it receives. Initialize then does the
 * registration in one pass. Implementation types go into the static Dependency container. View,
 * command and action configurations go through the registrar and are chained with WithCommand and
 * AsAction. Initialize also subscribes once to the shell's MainWindowShown event, and that handler
 * unsubscribes itself and uses the shift details view service registered earlier to check for sick
 * returns on today's date.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Disposition;
using Jalbeno.Core.Forms.Interfaces;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Perso.DutyRosterRelease;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.EinsatzPlan.DutyRosterPolicies;
using Jalbeno.Perso.Export.Provider.AbsentData_1_0;
using Jalbeno.Perso.Export.Provider.AbsentData_1_1;
using Jalbeno.Perso.Export.Provider.CostUnitHour;
using Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport;
using Jalbeno.Perso.Export.Provider.TimeAccount;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Perso.Forms.EinsatzPlan.DutyRosterPolicies;
using Jalbeno.Perso.Forms.Options;
using Jalbeno.Perso.Export;
using Jalbeno.Perso.Export.GARLATOR;
using Jalbeno.Perso.Export.Telvalix;
using Jalbeno.Perso.Forms.Payment;
using Jalbeno.Perso.Forms.Verwaltung;
using Jalbeno.Perso.Jobs;
using Jalbeno.Perso.Report;
using Jalbeno.Report;
using Jalbeno.Perso.Einsatzplan;
using Jalbeno.Perso.Print;

namespace Jalbeno.Perso.Forms
{
	/// <summary>
	/// As an IModule this class is created and initialized by Prism's module loading rather than by
	/// any call here, which is what UsedImplicitly signals to analysis tools.
	/// </summary>
	[UsedImplicitly]
	[JalbenoProduct(JalbenoProduct.JalbenoPerson)]
	public class PersoModule : IModule
	{
		/// <summary>
		/// Host registrar used in Initialize for string resources, commands, views and actions.
		/// </summary>
		private readonly IRegistrar m_registrar;
		/// <summary>
		/// Kept beyond Initialize because the MainWindowShown handler has to unsubscribe from this
		/// same shell instance.
		/// </summary>
		private readonly IShell m_shell;
        /// <summary>
        /// Initializes a new instance of the <see cref="PersoModule"/> class.
        /// </summary>
		public PersoModule(IRegistrar registrar, IShell shell)
		{
			// Only stores the dependencies; nothing is registered until Initialize runs, so a
			// constructed but uninitialized module contributes no services, menus or views.
			m_registrar = registrar;
			m_shell = shell;
		}

		/// <summary>
		/// Initializes the specified module.
		/// </summary>
		public void Initialize()
		{
			// Done first so this assembly's resource strings are available to the registrar before
			// any command or action is registered.
			m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);

            // Registered as a singleton, so the instance resolved later in m_shell_MainWindowShown
            // is one shared instance rather than a new one per resolve.
            Dependency.RegisterSingleton<IShiftDetailsViewService, ShiftDetailsViewService>();			
            // The shift service the view service needs, as the disposition module (part 008) registers it too.
            Dependency.RegisterSingleton<Jalbeno.DataClasses.Perso.IShiftService, Jalbeno.Perso.Services.ShiftService>();
            // These registrations are named, so further implementations of the same interface can
            // be registered alongside them under other names.
            Dependency.Register<IActivityControl, ctrlActivityTasks>(implementingTypeName: typeof(ctrlActivityTasks).FullName);
            Dependency.Register<IPersonAppointmentDetailView, ctrlShiftYearView>(implementingTypeName: typeof(ctrlShiftYearView).FullName);
            // Named with a fixed literal instead of the type's full name; any lookup by name must
            // use exactly "CreatePersoCashCommand".
            Dependency.Register<ICreateCashCommand, CreatePersoCashCommand>(implementingTypeName: "CreatePersoCashCommand");

            // One shared release service for the container, like the shift services above.
            Dependency.RegisterSingleton<IDutyRosterReleaseService, DutyRosterReleaseService>();

			// The validation rule and its configuration editor are registered under the same name,
			// so a caller holding a rule's registration name can resolve the matching editor with
			// that same key.
			Dependency.Register<Jalbeno.DataClasses.Perso.DutyRosterPolicies.IDutyRosterEntryValidationRule, DutyRosterSumValueValidationRule>("Jalbeno.DutyRosterSumValueValidationRule");
			Dependency.Register<Jalbeno.DataClasses.Perso.DutyRosterPolicies.IValidationRuleConfigurationEditor, DutyRosterSumValueValidationRuleConfigurationEditor>("Jalbeno.DutyRosterSumValueValidationRule");

			// Same pairing as above: the rule and its editor are both registered under
			// "Jalbeno.AccountValueValidationRule".
			Dependency.Register<Jalbeno.DataClasses.Perso.DutyRosterPolicies.IDutyRosterEntryValidationRule, AccountValueValidationRule>("Jalbeno.AccountValueValidationRule");
			Dependency.Register<Jalbeno.DataClasses.Perso.DutyRosterPolicies.IValidationRuleConfigurationEditor, AccountValueValidationRuleConfigurationEditor>("Jalbeno.AccountValueValidationRule");

			// Registered without a name, as the single default implementation of the editor dialog
			// interface.
			Dependency.Register<IValidationRuleConfigurationEditorDialog, ValidationRuleConfigurationEditorDialog>();

			// Options pages for the two jobs registered just below, named by literal strings
			// rather than by FullName as the settings pages further down are.
			Dependency.Register<IOptionsPage, RunCopyDutiesJobOptionsPage>(implementingTypeName: "RunCopyDutiesJobOptionsPage");
			Dependency.Register<IOptionsPage, RunSetDutyRosterPeriodStatusJobOptionsPage>(implementingTypeName: "RunSetDutyRosterPeriodStatusJobOptionsPage");

            // Each job gets its own name so both coexist as IJob registrations.
            Dependency.Register<IJob, CopyDutiesJob>(implementingTypeName: "CopyDutiesJob");
            Dependency.Register<IJob, SetDutyRosterPeriodStatusJob>(implementingTypeName: "SetDutyRosterPeriodStatusJob");

		    // Both daily views are registered against IDailyDepartmentView under their full type
		    // names, so neither overwrites the other. Adding a view here only needs its type added
		    // to this array.
		    Type[] terminalDailyPostTypes =
		    {
                typeof(DailyCostUnitWorkingTimeView),
                typeof(DailyBonusView)
            };

		    foreach (var terminalDailyPostType in terminalDailyPostTypes)
		    {
		        Dependency.Register(typeof (IDailyDepartmentView), terminalDailyPostType, implementingTypeName: terminalDailyPostType.FullName);
		    }

            // Subscribed during Initialize and removed again inside the handler, so the
            // sick-return check runs once, on the first time the main window is shown.
            m_shell.MainWindowShown += m_shell_MainWindowShown;

            #region IOptionsPage

            // Same pattern as the daily views: every page type in the array becomes a named
            // IOptionsPage registration keyed by its full type name.
            Type[] options =
			{
				typeof (PersoSettingsPage),
				typeof (PersoUserSettingsPage)
			};
			foreach (Type option in options)
			{
				Dependency.Register(typeof (IOptionsPage), option, implementingTypeName: option.FullName);
			}

			#endregion

			#region Export

			// singleInstance makes every resolve share one export manager, while each provider
			// below is a separate named IWageDataExportProvider registration.
			Dependency.Register<IWageDataExportManager, WageDataExportManager>(singleInstance: true);
			Dependency.Register<IWageDataExportProvider, GarlatorLohnartExporter>(implementingTypeName: "GarlatorLohnartExporter");
			Dependency.Register<IWageDataExportProvider, TelvalixExportProvider>(implementingTypeName: "TelvalixExportProvider");
			// Two classes both called AbsentDataExportProvider come from different namespaces, so
			// they are fully qualified and told apart by the _1_0 and _1_1 registration names.
			Dependency.Register<IWageDataExportProvider, Jalbeno.Perso.Export.Provider.AbsentData_1_0.AbsentDataExportProvider>(implementingTypeName: "AbsentDataExportProvider_1_0");
			Dependency.Register<IWageDataExportProvider, Jalbeno.Perso.Export.Provider.AbsentData_1_1.AbsentDataExportProvider>(implementingTypeName: "AbsentDataExportProvider_1_1");
            Dependency.Register<IWageDataExportProvider, ConfigurableWageDataExportProvider>(implementingTypeName: "ConfigurableWageDataExportProvider");
            Dependency.Register<IWageDataExportProvider, CostUnitHourExportProvider>(implementingTypeName: "CostUnitHourExportProvider");
            Dependency.Register<IWageDataExportProvider, TimeAccountExportProvider>(implementingTypeName: "TimeAccountExportProvider");

            #endregion

		    #region weekend abschluss

			// DialogType is an assembly-qualified type name given as a string, so the compiler
			// does not check it, and moving or renaming the dialog class means editing this text.
			var weekendClosingCmd = m_registrar.RegisterCommand(new ShowDialogCommandConfiguration()
			{
			    Id = "jalbeno.perso.showweekendclosingsdialog",
			    DialogType = "Jalbeno.Perso.Forms.Verwaltung.WeekEndClosingDialog, TS_Perso.Forms",
                RequiredPermissions = "Dienstplan"
			});
			// OrderIndex 300 puts this entry next to the month closing's 310 under the same
			// closings parent.
			weekendClosingCmd.AsAction(new ClosingsChildActionConfiguration()
			{
				Id = "mainmenu.closings.showweekendclosingsdialog",
				OrderIndex = 300,
				LabelId = "Wochenabschluß"
			});

		    #endregion

            #region monat abschluss

			// Unlike the weekly closing command above, this one sets no RequiredPermissions.
			var monthClosingCmd = m_registrar.RegisterCommand(new ShowDialogCommandConfiguration()
			{
			    Id = "jalbeno.perso.showmonthendclosingsdialog",
			    DialogType = "Jalbeno.Perso.Forms.Verwaltung.MonthEndClosingDialog, TS_Perso.Forms"
			});
			monthClosingCmd.AsAction(new ClosingsChildActionConfiguration()
			{
				Id = "mainmenu.closings.showmonthendclosingsdialog",
				OrderIndex = 310,
				LabelId = "Monatsabschluß"
			});

		    #endregion

            #region größerer export bereich passt die lohnart dinger

			// The export dialog's action uses OrderIndex 1 under the export parent.
			var exportWageDataDialogCmd = m_registrar.RegisterCommand(new ShowDialogCommandConfiguration()
			{
			    Id = "jalbeno.perso.showexportwagedatadialog",
			    DialogType = "Jalbeno.Perso.Forms.Export.ExportWageDataDialog, TS_Perso.Forms"
			});
			exportWageDataDialogCmd.AsAction(new ExportChildActionConfiguration()
			{
				Id = "mainmenu.export.showexportwagedatadialog",
				OrderIndex = 1,
				LabelId = "mainmenu_export_showexportwagedatadialog"
			});

            #endregion

		    // Top-level menu configurations; the Dispo, Closings, Output and Export child actions
		    // registered around them belong under these parents.
		    m_registrar.RegisterAction(new Core.ActionConfigurations.DispoActionConfiguration());
		    m_registrar.RegisterAction(new Core.ActionConfigurations.ManagementActionConfiguration());
			// Second-level requirements submenu. The three requirements views below attach to it
			// through ParentId, which must match this Id exactly, including the spelling
			// "managment".
			m_registrar.RegisterAction(new ManagementChildActionConfiguration
			{
				Id = "mainmenu.managment.requirements",
				OrderIndex = 300,
				LabelId = "Bedarf",
				Style = ActionStyle.MenuSecondLevel
			});
            m_registrar.RegisterAction(new Core.ActionConfigurations.ClosingsActionConfiguration());
            m_registrar.RegisterAction(new Core.ActionConfigurations.OutputActionConfiguration());
            m_registrar.RegisterAction(new Core.ActionConfigurations.ExportActionConfiguration());
            m_registrar.RegisterAction(new Core.ActionConfigurations.HelpActionConfiguration());
            // Separator at OrderIndex 300 in the dispo menu. It precedes the duty roster (310),
            // absenteeism view (320), add absent (325) and sick returns (330) entries registered
            // below.
            m_registrar.RegisterAction(new DispoChildActionConfiguration { Id = "mainmenu.dispo.perso_separator", OrderIndex = 300, Style = ActionStyle.Separator });
			
			#region maintoolbars and mainmenus

            // RegisterView returns the view registration, and WithCommand adds its show command.
            // That command then gets two actions, a main toolbar button at 150 and a dispo menu
            // entry at 310, both with the Clock icon.
            var diensplanCmd =  m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.dutyrosterview",
                ImplementingType = "Jalbeno.Perso.EinsatzPlan.frmPersoDienstplan, TS_Perso.Forms",
                ViewSecurityPolicyType = "Jalbeno.Perso.DutyRosterSecurityPolicy, TS_Perso"
            })
            .WithCommand(new ShowViewCommandConfiguration
			{
			    Id = "jalbeno.perso.showdutyrosterview"
            });
            // AsAction returns a chainable object, so the second AsAction adds another entry for
            // the same show command.
            diensplanCmd.AsAction(new MainToolbarActionConfiguration
			{
				Id = "maintoolbar.perso.showdutyrosterview",
				LabelId = "Dienstplan",
				IconId = "Clock",
				OrderIndex = 150
			})
            .AsAction(new DispoChildActionConfiguration
			{
				Id = "mainmenu.dispo.showdutyrosterview",
				OrderIndex = 310,
				IconId = "Clock",
				LabelId = "Dienstplan"
			});
			
            // This view gets a show command but no menu or toolbar action is attached here.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.taskassignmentsview",
                ImplementingType = "Jalbeno.Perso.EinsatzPlan.frmZuordnungMitarbeiterAufgaben, TS_Perso.Forms"
            })
            .WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.perso.showtaskassignmentsview"
            });

            // Under the requirements submenu the entries are ordered by OrderIndex, not by
            // registration order: qualifications at 1, this countdowns view at 2, personnel
            // requirements at 3.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.countdownsmanagementview",
                ImplementingType = "Jalbeno.Perso.Forms.BedarfsPlan.frmPersoBedarfsPlan, TS_Perso.Forms",
                RequiredPermissions = "DienstplanArten"
            })
            .WithCommand(new ShowViewCommandConfiguration
			{
			    Id = "jalbeno.perso.showcountdownsmanagementview"
                
			})
            .AsAction(new ActionConfiguration
			{
				ParentId = "mainmenu.managment.requirements",
				Id = "mainmenu.managment.requirements.showcountdownsmanagementview",
				OrderIndex = 2,
				LabelId = "Countdowns/Personalbedarf"
			});
				
			// Here the view registration is kept in a variable and WithCommand is called on it in
			// a separate statement; the chain works the same as the inline form used for the other
			// views.
			var persQualisCmd = m_registrar.RegisterView(new ViewConfiguration
			{
				Id = "jalbeno.perso.personalqualificationsview",
				ImplementingType = "Jalbeno.Perso.Forms.BedarfsPlan.frmPersoQuali, TS_Perso.Forms",
                RequiredPermissions = "DienstplanArten"
			});
			// LabelId here is the same string as the action Id.
			persQualisCmd.WithCommand(new ShowViewCommandConfiguration
			{
			    Id = "jalbeno.perso.showpersonalqualificationsview"
			})
                .AsAction(new ActionConfiguration
			{
				ParentId = "mainmenu.managment.requirements",
				Id = "mainmenu.managment.requirements.showpersonalqualificationsview",
				OrderIndex = 1,
				LabelId = "mainmenu.managment.requirements.showpersonalqualificationsview"
			});
				
			// Requires the same "DienstplanArten" permission as the other two requirements views.
			var persReqCmd =  m_registrar.RegisterView(new ViewConfiguration
			{
				Id = "jalbeno.perso.personalrequirementsview",
				ImplementingType = "Jalbeno.Perso.Forms.BedarfsPlan.frmPersoAbtBedarf, TS_Perso.Forms",
                RequiredPermissions = "DienstplanArten"
			})
			.WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.perso.showpersonalrequirementsview"
			});
            persReqCmd.AsAction(new ActionConfiguration
			{
				ParentId = "mainmenu.managment.requirements",
				Id = "mainmenu.managment.requirements.showpersonalrequirementsview",
				OrderIndex = 3,
				LabelId = "Personalbedarf"
			});

			// persoberichte
			Dependency.Register<IReport, RapportPrint>(implementingTypeName: "RapportPrint");
            // The "selectedReport" values in the print views below name RapportPrint,
            // RapportMonthSumPrint and UrlaubsReport by assembly-qualified name in TS_Perso.
            Dependency.Register<IReport, RapportMonthSumPrint>(implementingTypeName: "RapportMonthSumPrint");
            Dependency.Register<IReport, RapportTotalSumPrint>(implementingTypeName: "RapportTotalSumPrint");
            Dependency.Register<IReport, UrlaubsReport>(implementingTypeName: "UrlaubsReport");
            Dependency.Register<IReport, AbsencesAccountsReport>("AbsencesAccountsReport");
			Dependency.Register<IReport, Jalbeno.Report.WorkingTimeReport>("WorkingTimeReport");
            Dependency.Register<IReport, RapportExtraPayPerCostUnit>("RapportExtraPayPerCostUnit");
			Dependency.Register<IReport, RapportCostUnitWorkingTime>("RapportCostUnitWorkingTime");
			Dependency.Register<IReport, RapportHolidayBalance>("RapportHolidayBalance");
            Dependency.Register<IReport, PlanActualReport>("PlanActualReport");
            Dependency.Register<IReport, PrintShifts>("PrintShifts");
            Dependency.Register<IReport, WorkingHoursReport>("WorkingHoursReport");
            Dependency.Register<IReport, TimeAccountReport>("TimeAccountReport");
      
			// Four views share the frmPrint type and its nested ViewNameGenerator and differ only
			// in Id and PropertyBag. This one and the sums and leaves views pass
			// ts_Module.tsPerso, while the rapport view passes tsPersoRapport. Each selects a
			// different default report.
			var reportsCmd = m_registrar.RegisterView(new ViewConfiguration
			{
				Id = "jalbeno.perso.persoreportsview",
				ImplementingType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint, TS_Perso.Forms",
                RequiredPermissions = "Dienstplan, ZeitkontenMonat",
                ViewNameGeneratorType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint+ViewNameGenerator, TS_Perso.Forms",
                PropertyBag = new Dictionary<string, object>
                {
                    { "module" , ts_Module.tsPerso },
                    { "selectedReport" , "Jalbeno.Perso.Print.RapportPrint, TS_Perso" }
                }
			});

		    // The show command here gets an action only in the output menu, at 300.
		    var diensPlanReportsCmd =  reportsCmd.WithCommand(new ShowViewCommandConfiguration {Id = "jalbeno.perso.showpersoreportsview"});
            diensPlanReportsCmd.AsAction(new OutputChildActionConfiguration
			{
				Id = "mainmenu.output.showpersoreportsview",
				OrderIndex = 300,
				LabelId = "thea.perso Berichte"
			});

            // Same report and type as the reports view above, but with module tsPersoRapport and
            // its own Id, so it is registered as a separate view.
            var rapportViewCmd = m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.rapportview",
                ImplementingType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint, TS_Perso.Forms",
                RequiredPermissions = "Dienstplan, ZeitkontenMonat",
                ViewNameGeneratorType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint+ViewNameGenerator, TS_Perso.Forms",
                PropertyBag = new Dictionary<string, object>
                {
                    { "module" , ts_Module.tsPersoRapport },
                    { "selectedReport" , "Jalbeno.Perso.Print.RapportPrint, TS_Perso" }
                }
            });

            var diensPlanReportCmd = rapportViewCmd.WithCommand(new ShowViewCommandConfiguration { Id = "jalbeno.perso.showrapportview" });

            // The toolbar button at 200 sits after add absent (161) and the duty roster (150). The
            // returned object is reused to add an output menu entry at 311, right after the
            // reports entry at 300.
            var rapportCmd = diensPlanReportCmd.AsAction(new MainToolbarActionConfiguration
             {
                 Id = "maintoolbar.perso.showrapportview",
                 LabelId = "Rapport",
                 IconId = "rapport",
                 OrderIndex = 200
             });

            rapportCmd.AsAction(new OutputChildActionConfiguration
            {
                Id = "mainmenu.output.showrapportview",
                OrderIndex = 311,
                LabelId = "Rapport",
                IconId = "rapport"
            });

            // Same frmPrint setup, with RapportMonthSumPrint as the preselected report.
            var reportsSumCmd = m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.sumsrapportview",
                ImplementingType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint, TS_Perso.Forms",
                RequiredPermissions = "Dienstplan, ZeitkontenMonat",
                ViewNameGeneratorType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint+ViewNameGenerator, TS_Perso.Forms",
                PropertyBag = new Dictionary<string, object>
				{
                    { "module" , ts_Module.tsPerso },
					{ "selectedReport" , "Jalbeno.Perso.Print.RapportMonthSumPrint, TS_Perso" }
				}
			});

            // The action Id and the command Id are separate strings and each is used exactly as
            // written here.
            reportsSumCmd.WithCommand(new ShowViewCommandConfiguration { Id = "jalbeno.perso.showsumsrapportview" }).AsAction(new OutputChildActionConfiguration
			{
				Id = "mainmenu.output.showsumrapportview",
				OrderIndex = 320,
				LabelId = "Summen-Rapport"
			});

			// Preselects UrlaubsReport. Its output menu index 330 follows the sums rapport at 320.
			var leavesReportCmd = m_registrar.RegisterView(new ViewConfiguration()
			{
				Id = "jalbeno.perso.leavesreportview",
				ImplementingType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint, TS_Perso.Forms",
                RequiredPermissions = "Dienstplan, ZeitkontenMonat",
                ViewNameGeneratorType = "Jalbeno.Perso.Forms.EinsatzPlan.frmPrint+ViewNameGenerator, TS_Perso.Forms",
				PropertyBag = new Dictionary<string, object>()
				{
				    { "module", ts_Module.tsPerso},
					{ "selectedReport" , "Jalbeno.Perso.Report.UrlaubsReport, TS_Perso" }
				}
			});
            leavesReportCmd.WithCommand(new ShowViewCommandConfiguration { Id = "jalbeno.perso.showleavesreportview" }).AsAction(new OutputChildActionConfiguration
			{
				Id = "mainmenu.output.showleavesreportview",
				OrderIndex = 330,
				LabelId = "Abwesenheitsliste"
			});

			// Permission "Dienstplan" only, unlike the print views, which also list
			// "ZeitkontenMonat".
			var absenceStatementCmd = m_registrar.RegisterView(new ViewConfiguration()
			{
				Id = "jalbeno.perso.absenteeismview",
				ImplementingType = "Jalbeno.Perso.Forms.EinsatzPlan.frmAbsenteeism, TS_Perso.Forms",
                RequiredPermissions = "Dienstplan"
			});
			absenceStatementCmd.WithCommand(new ShowViewCommandConfiguration { Id = "jalbeno.perso.showabsenteeismview" })
				.AsAction(new DispoChildActionConfiguration
				{
					Id = "mainmenu.dispo.showabsenteeismview",
					OrderIndex = 320,
					LabelId = "mainmenu.dispo.showabsenteeismview"
				});

			// A plain CommandConfiguration that names a command class by assembly-qualified
			// string, rather than showing a dialog or a view.
			var addAbsentCmd = m_registrar.RegisterCommand(new CommandConfiguration
            {
                Id = "jalbeno.perso.forms.addabsent",
                ImplementingTypeName = "Jalbeno.Perso.Forms.AddAbsentCommand, TS_Perso.Forms"
            });
			// Toolbar index 161 places the button right after the duty roster at 150. The chained
			// dispo entry at 325 sits between absenteeism (320) and sick returns (330).
			addAbsentCmd.AsAction(new MainToolbarActionConfiguration
			{
				Id = "maintoolbar.perso.addabsent",
				IconId = "AddAbsent",
				OrderIndex = 161,
				LabelId = "AddAbsentToolbarText"
			})
			.AsAction(new DispoChildActionConfiguration
			{
				Id = "mainmenu.dispo.addabsent",
				OrderIndex = 325,
				IconId = "AddAbsent",
				LabelId = "AddAbsentToolbarText"
			});
			// Another plain command with a string type name; it is exposed only as a dispo menu
			// entry here.
			var sickReturnsCmd = m_registrar.RegisterCommand(new CommandConfiguration
			{
			    Id = "jalbeno.perso.forms.sickreturns",
			    ImplementingTypeName = "Jalbeno.Perso.Forms.AbsentReturnsCommand, TS_Perso.Forms"
			});
			sickReturnsCmd.AsAction(new DispoChildActionConfiguration
			{
				Id = "mainmenu.dispo.showsickreturns",
				OrderIndex = 330,
				LabelId = "SickReturnsToolbarText"
			});
			#endregion
		}

        /// <summary>
        /// Resolving the service inside the handler, rather than in the constructor, means it is
        /// looked up only after Initialize has registered it.
        /// </summary>
        private void m_shell_MainWindowShown(object sender, EventArgs e)
        {
            // Unsubscribing first ensures that a later raise of MainWindowShown does not run the
            // check again.
            m_shell.MainWindowShown -= m_shell_MainWindowShown;

            var shiftDetailsViewService = Dependency.Resolve<IShiftDetailsViewService>();

            // DateTime.Now.Date is today's local date at midnight, so the time of day the window
            // opens does not affect the check.
            shiftDetailsViewService.CheckAndShowSickReturnDialog(DateTime.Now.Date, false);
        }
    }
}
