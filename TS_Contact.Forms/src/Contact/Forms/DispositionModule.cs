#if TS_DISPO_FORMS
using Infragistics.Win.UltraWinGrid;
#endif
using Microsoft.Practices.Prism.Modularity;
#if TS_DISPO_FORMS
using Jalbeno.Chor.DataModel.Activities;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Chor.DataModel.Products;
#endif
using Jalbeno.Chor.Forms;
#if TS_DISPO_FORMS
using Jalbeno.Chor.Services;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Contact.DataModel.Persons;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Contact.Forms.Controls;
#endif
using Jalbeno.Contact.Forms.Filter;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.Forms;
#if TS_DISPO_FORMS
using Jalbeno.Core.Forms.Perso;
#endif
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
#if TS_DISPO_FORMS
using Jalbeno.DataClasses.Common;
#endif
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Report;
using Jalbeno.DataClasses.Security;
#if TS_DISPO_FORMS
using Jalbeno.DataClasses.StammdatenTemplates;
#endif
using Jalbeno.Dispo;
#if TS_DISPO_FORMS
using Jalbeno.Dispo.ActivityCalendarTemplates;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.ActivityRequests;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.ActivityRoomReservations;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Activities;
#endif
using Jalbeno.Dispo.Cast;
using Jalbeno.Dispo.Forms.Activities;
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Forms.History;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Forms.Productions;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Forms.ReservationRequests;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Forms.Services;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Forms.Tours;
#endif
using Jalbeno.Dispo.History;
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Options;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Productions;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Services.ActivityRequests;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.StammdatenTemplates;
#endif
#if TS_DISPO_FORMS
using Jalbeno.Dispo.StammdatenTemplates.ActivityCalendarTemplates;
#endif
using Jalbeno.Dispo.Tours;
using Unity;
using Unity.Injection;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.Kontakt.Forms.Controls;
using Jalbeno.Kontakt.Services;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.Dispo.Wpf.DashboardPages;
using Jalbeno.Perso.Rapport;
using Jalbeno.Perso.Services;
#if TS_DISPO_FORMS
using Jalbeno.Dispo.Plan;
#endif
using Jalbeno.Disposition;
using Jalbeno.Perso.BedarfsPlan;

namespace Jalbeno.Contact.Forms
{
    /// <summary>
    /// This one module is tagged for several products.
    /// </summary>
    [JalbenoProduct(JalbenoProduct.Disposition)]
    [UsedImplicitly]
    [JalbenoProduct(JalbenoProduct.Dispo)]
    [JalbenoProduct(JalbenoProduct.Contracts)]
    [JalbenoProduct(JalbenoProduct.Contact)]
    [JalbenoProduct(JalbenoProduct.Perso)]
    public class DispositionModule : IModule
    {
        [NotNull]
        private readonly IRegistrar m_registrar;

        private readonly IUnityContainer m_unityContainer;

        /// <summary>
        /// Only the registrar is checked for null here. Initialize calls RegisterType on the
        /// container, so the container must also be non-null before Initialize runs.
        /// </summary>
        public DispositionModule([NotNull]IRegistrar registrar, IUnityContainer unityContainer)
        {
            Requires.NotNull(registrar, "registrar");

            m_registrar = registrar;
            m_unityContainer = unityContainer;
        }

        public void Initialize()
        {
            m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);

            // Several ICreateCashCommand implementations are registered under one interface, each
            // with its own string key. A duplicate key would make the two registrations collide.
#if TS_DISPO_FORMS
            Dependency.Register<ICreateCashCommand, CreateDepartmentCashCommand>(false, "CreateDepartmentCashCommand");
            Dependency.Register<ICreateCashCommand, Jalbeno.Dispo.Forms.Payment.CreateEmptyDepartmentCashCommand>(false, "CreateEmptyDepartmentCashCommand");
#endif
            // An InjectionConstructor with no arguments makes Unity build RapportManager through
            // its parameterless constructor. Without it, Unity picks the constructor with the most
            // parameters and tries to resolve each of them.
            m_unityContainer.RegisterType<IRapportManager, RapportManager>(new InjectionConstructor());
            
            // The registration key is the short class name, here "DepartmentFilterControl".
            // Renaming the class changes the key, and so does anything that looks the control up
            // by that name.
            Dependency.Register<IPersonFilterControl, Filter.DepartmentFilterControl>(false, typeof(Jalbeno.Contact.Forms.Filter.DepartmentFilterControl).Name);
            Dependency.Register<IPersonFilterControl, Filter.QualificationFilterControl>(false, typeof(Jalbeno.Contact.Forms.Filter.QualificationFilterControl).Name);

            // Each formula information is registered under a distinct name so that all of them can
            // be registered side by side. The repository registered next is a singleton, so one
            // instance is shared for the lifetime of the application.
            Dependency.Register<IFormulaInformation, DifficultyBonusFormulaInformation>(false, "DifficultyBonusFormulaInformation");
            Dependency.Register<IFormulaInformation, SalaryOfDayFormulaInformation>(false, "SalaryOfDayFormulaInformation");
            Dependency.Register<IFormulaInformation, Contact.Forms.FormulaInformation.DebitReportFormulaInformation>(false, "DebitReportFormulaInformation");

            Dependency.RegisterSingleton<IFormulaInformationRepository, FormulaInformationRepository>();

#if TS_DISPO_FORMS
            Dependency.Register<IActivityRequestNotifyingService, ActivityRequestNotifyingService>();
#endif

            // Unlike most services here, CastService is registered with the flag set to true and
            // without a name.
            Dependency.Register<ICastService, CastService>(true);

            Dependency.RegisterSingleton<IRoleManager, RoleManager>();

            Dependency.Register<ICountdownTemplatesControl, ctrlCountdownTemplate>();
            Dependency.RegisterSingleton<ICountDownManager, CountDownManager>();

            Dependency.RegisterSingleton<IContractViewService, ContractViewService>();

#if TS_DISPO_FORMS
            Dependency.RegisterSingleton<ICountdownSchedulingService, CountdownSchedulingService>();
#endif

            Dependency.Register<IPersonTabControl, ctrlContract>(false, "ctrlContract");

            Dependency.RegisterSingleton<IActivityService, ActivityService>();
            Dependency.RegisterSingleton<IActivityViewService, Core.Forms.Services.ActivityViewService>();

            Dependency.RegisterSingleton<IActivityDepartmentInformationService, ActivityDepartmentInformationService>();
            Dependency.RegisterSingleton<IProductionDepartmentInformationService, ProductionDepartmentInformationService>();


#if TS_DISPO_FORMS
            Dependency.Register<IOptionsPage, Jalbeno.Dispo.Forms.Tours.TourOptionsPage>(false, "TourOptionsPage");
            // This page is keyed by FullName, namespace included, while the tour page uses a fixed
            // string. Both keys must stay distinct for the two pages to coexist under
            // IOptionsPage.
            Dependency.Register<IOptionsPage, ContactSettingsPage>(false, typeof(ContactSettingsPage).FullName);
#endif

            // Five contract date creation commands share ICreateContractDateCommand. The string
            // key is the only thing that tells them apart, so each key must stay unique.
            Dependency.Register<ICreateContractDateCommand, CreateActivityContractDateCommand>(false, "CreateActivityContractDateCommand");
            Dependency.Register<ICreateContractDateCommand, CreateCastContractDateCommand>(false, "CreateCastContractDateCommand");
            Dependency.Register<ICreateContractDateCommand, CreateSimpleContractDateCommand>(false, "CreateSimpleContractDateCommand");
            Dependency.Register<ICreateContractDateCommand, CreateTemplateContractDatesCommand>(false, "CreateTemplateContractDatesCommand");
            Dependency.Register<ICreateContractDateCommand, CreateRehearsalPaymentContractDateCommand>(false, "CreateRehearsalPaymentContractDateCommand");
            
            // The Dispo, Management and Closings action configurations are registered here, ahead
            // of the views below. The DispoChild, ManagementChild and ClosingsChild actions of
            // those views attach to these menus.
            m_registrar.RegisterAction(new DispoActionConfiguration());
            m_registrar.RegisterAction(new ManagementActionConfiguration());
            m_registrar.RegisterAction(new ClosingsActionConfiguration());

#if TS_DISPO_FORMS
            // Each activity list grouping is keyed by its own class name as a literal string. A
            // renamed class keeps its old key until the string is edited too.
            Dependency.Register<IActivityListGrouping, ActivityGroupingProduction>(false, "ActivityGroupingProduction");
            Dependency.Register<IActivityListGrouping, ActivityGroupingMonth>(false, "ActivityGroupingMonth");
            Dependency.Register<IActivityListGrouping, ActivityGroupingWeek>(false, "ActivityGroupingWeek");
            Dependency.Register<IActivityListGrouping, ActivityGroupingDate>(false, "ActivityGroupingDate");
            Dependency.Register<IActivityListGrouping, ActivityGroupingDayOfWeek>(false, "ActivityGroupingDayOfWeek");
            Dependency.Register<IActivityListGrouping, ActivityGroupingSubscriptionsName>(false, "ActivityGroupingSubscriptionsName");
            Dependency.Register<IActivityListGrouping, ActivityGroupingSubscriptionsSort>(false, "ActivityGroupingSubscriptionsSort");
            Dependency.Register<IActivityListGrouping, ActivityGroupingSubSubscriptionsName>(false, "ActivityGroupingSubSubscriptionsName");
            Dependency.Register<IActivityListGrouping, ActivityGroupingStages>(false, "ActivityGroupingStages");
            Dependency.Register<IActivityListGrouping, ActivityGroupingStageGroups>(false, "ActivityGroupingStageGroups");

#endif
            // The dashboard providers share IDashboardViewProvider. The reservation requests
            // provider is keyed "RoomReservationDashboardViewProvider", which differs from its
            // class name, so it must be looked up under that string.
            Dependency.Register<IDashboardViewProvider, ActivityDashboardViewProvider>(false,
                "ActivityDashboardViewProvider");

            Dependency.Register<IDashboardViewProvider, HistoryDashboardViewProvider>(false,
              "HistoryDashboardViewProvider");

#if TS_DISPO_FORMS
            Dependency.Register<IHistoryDashboardViewSettings, HistoryDashboardViewSettingsEditorDialog>();
#endif

            Dependency.Register<IDashboardViewProvider, ReservationRequestsDashboardViewProvider>(false,
              "RoomReservationDashboardViewProvider");

#if TS_DISPO_FORMS
            Dependency.RegisterSingleton<IProductionTextCaptions, ProductionTextCaptions>();
#endif
            Dependency.RegisterSingleton<IShiftService, ShiftService>();

#if TS_DISPO_FORMS
            // The activity list templates are registered with the flag set to true, like the daily
            // schedule templates. Their keys are literal class names.
            Dependency.Register<Dispo.ActivityListTemplates.IActivityListTemplate, Dispo.ActivityListTemplates.ActivityListTemplateProductions>(true, "ActivityListTemplateProductions");
            Dependency.Register<Dispo.ActivityListTemplates.IActivityListTemplate, Dispo.ActivityListTemplates.ActivityListTemplateProduction>(true, "ActivityListTemplateProduction");
            Dependency.Register<Dispo.ActivityListTemplates.IActivityListTemplate, Dispo.ActivityListTemplates.ActivityListTemplateSubscriptionsByProductions>(true, "ActivityListTemplateSubscriptionsByProductions");
            Dependency.Register<Dispo.ActivityListTemplates.IActivityListTemplate, Dispo.ActivityListTemplates.ActivityListTemplateBySubscriptions>(true, "ActivityListTemplateBySubscriptions");
            Dependency.Register<Dispo.ActivityListTemplates.IActivityListTemplate, Dispo.ActivityListTemplates.ActivityListTemplateNone>(true, "ActivityListTemplateNone");
            Dependency.Register<Dispo.ActivityListTemplates.IActivityListTemplate, Dispo.ActivityListTemplates.ActivityListTemplateActivitiesByTypesAndStages>(true, "ActivityListTemplateActivitiesByTypesAndStages");

            // Daily schedule templates are keyed by their short type name. The production plan,
            // calendar and cast templates below are keyed by FullName. Two types with the same
            // short name in different namespaces would therefore collide only in this list.
            var dailyScheduleTemplateTypesToRegister = new[]
            {
                typeof(Dispo.DailyScheduleTemplates.EmptyDailyScheduleTemplate),
                typeof(Dispo.DailyScheduleTemplates.DefaultDailyScheduleTemplate),
                typeof(Dispo.DailyScheduleTemplates.AlphabeticalDailyScheduleTemplate)
            };

            foreach (var type in dailyScheduleTemplateTypesToRegister)
            {
                // This uses the non-generic overload because the concrete types come from an array
                // at run time.
                Dependency.Register(typeof(Dispo.DailyScheduleTemplates.IDailyScheduleTemplate), type, true, type.Name);
            }

            var productionPlanTypesToRegister = new[]
            {
                typeof(KeyDataArtTemplate),
                typeof(KeyDataArtPlanWithRehearsalCountTemplate),
                typeof(TechnicalTemplate),
                typeof(PerformanceOverviewTemplate),
                typeof(ProductionCastTemplate),
            };

            foreach (var type in productionPlanTypesToRegister)
            {
                // The key is FullName, so two plan templates that share a class name in different
                // namespaces still get separate registrations.
                Dependency.Register(typeof(Dispo.IProductionPlanTemplate), type, false, type.FullName);
            }

            var activityCalendarTypesToRegister = new[]
            {
                typeof(EmptyActivityCalendar),
                typeof(HorizontalCalendarTemplate),
                typeof(VerticalCalendarTemplate),
                typeof(YearPerformanceCalender),
            };

            foreach (var type in activityCalendarTypesToRegister)
            {
                Dependency.Register(typeof(IActivityCalendarTemplate), type, false, type.FullName);
            }


            var castAndPersStatusPlanTemplatesToRegister = new[]
            {
                typeof(EmptyCastAndPersStatusPlanTemplate),
                typeof(CastPlanTemplate),
                typeof(CastWithFeesPlanTemplate),
                typeof(PersStatusPlanTemplate),
            };

            foreach (var type in castAndPersStatusPlanTemplatesToRegister)
            {
                Dependency.Register(typeof(ICastAndPersStatusPlanTemplate), type, false, type.FullName);
            }

#endif
            // ImplementingType values are assembly-qualified name strings, written as
            // "Namespace.Type, Assembly". They are resolved only at run time, so renaming or
            // moving a form does not break the build. The mismatch shows up only when the view is
            // opened. RequiredPermissions "ZeitkontenMonat" is also set on the time accounts view
            // further down, so one permission controls both closing views.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.showannualaccountsview",
                ImplementingType = "Jalbeno.Perso.Forms.Verwaltung.AnnualAccountsDialog, TS_Perso.Forms",
                RequiredPermissions = "ZeitkontenMonat",
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.perso.showannualaccountsview"
                })
                .AsAction(new ClosingsChildActionConfiguration
                {
                    Id = "mainmenu.closings.showannualaccountsview",
                    OrderIndex = 320,
                    LabelId = "Jahresabschluß / Ausgleichszeiträume"
                });

            // One view can have several entry points. This view gets a toolbar button (OrderIndex
            // 110) and a Dispo menu entry (OrderIndex 100). Each action has its own Id, and both
            // run the same show command.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.dispo.dispocalendarview",
                ImplementingType = "Jalbeno.Dispo.Forms.Activities.frmDispo, TS_Dispo.Forms"
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.dispo.showdispocalendarview"
                })
                .AsAction(new MainToolbarActionConfiguration
                {
                    Id = "maintoolbar.showdispocalendarview",
                    LabelId = "Dispo (Kalender)",
                    IconId = "Schedule",
                    OrderIndex = 110,
                })
                .AsAction(new DispoChildActionConfiguration
                {
                    Id = "mainmenu.dispo.showdispocalendarview",
                    LabelId = "Dispo (Kalender)",
                    IconId = "Schedule",
                    OrderIndex = 100,
                });

            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.dispo.planpermissionsettingsview",
                ImplementingType = "Jalbeno.Dispo.Forms.Plan.PlanPermissionSettingsView, TS_Dispo.Forms",

            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.dispo.showplanpermissionsettingsview"
                })
                .AsAction(new ManagementChildActionConfiguration
                {
                    Id = "mainmenu.management.showplanpermissionsettingsview",
                    LabelId = "PlanPermissionSettingsViewCaption",
                    OrderIndex = 200
                });

            // Access to contract search is decided by the named security policy type, not by a
            // RequiredPermissions string. The menu entry (OrderIndex 3) and the toolbar button
            // (OrderIndex 305) share that view.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.contact.searchcontractsview",
                ImplementingType = "Jalbeno.Kontakt.Vertraege.frmVertragsSuche, TS_Kontakt",
                ViewSecurityPolicyType = "Jalbeno.Kontakt.Contracts.ContractManagementSecurityPolicy, TS_Kontakt"
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.contact.showsearchcontractsview"
                })
                .AsAction(new ManagementChildActionConfiguration
                {
                    Id = "mainmenu.management.showsearchcontractsview",
                    IconId = "Contract",
                    LabelId = "Verträge",
                    OrderIndex = 3,
                })
                .AsAction(new MainToolbarActionConfiguration
                {
                    Id = "maintoolbar.showsearchcontractsview",
                    IconId = "Contract",
                    OrderIndex = 305,
                    LabelId = "Verträge",
                });

            // This view has a command but no action, so it never appears in a menu or toolbar. It
            // is opened only by running "jalbeno.contract.showcontractviewcommand", with the
            // command Id spelled exactly as written here.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.contact.contractview",
                ImplementingType = "Jalbeno.Kontakt.Contracts.ContractDetailsView, TS_Kontakt",
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.contract.showcontractviewcommand"
                });

            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "Jalbeno.Dispo.Forms.CountdownScheduleView",
                ImplementingType = "Jalbeno.Dispo.Forms.CountdownScheduleView, TS_Dispo.Forms"
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "Jalbeno.Dispo.Forms.CountdownScheduleCommand"
                })
                .AsAction(new DispoChildActionConfiguration
                {
                    Id = "mainmenu.Dispo.CountdownScheduleAction",
                    OrderIndex = 500,
                    LabelId = "CountdownScheduleAction_Caption"
                });

            // The "+" in the generator type names a nested type (ViewNameGenerator inside
            // frmDienstplanEinstellungen). This is the CLR's syntax for nested types in
            // assembly-qualified names.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.dutyrosterconfigurationview",
                ImplementingType = "Jalbeno.Perso.Forms.EinsatzPlan.frmDienstplanEinstellungen, TS_Perso.Forms",
                ViewNameGeneratorType = "Jalbeno.Perso.Forms.EinsatzPlan.frmDienstplanEinstellungen+ViewNameGenerator, TS_Perso.Forms"
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.perso.showdutyrosterconfigurationview"
                })
                .AsAction(new ManagementChildActionConfiguration
                {
                    Id = "mainmenu.management.showdutyrosterconfigurationview",
                    OrderIndex = 310,
                    LabelId = "Dienstplaneinstellungen"
                });

            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "Jalbeno.Dispo.Forms.CountdownScheduleView",
                ImplementingType = "Jalbeno.Dispo.Forms.CountdownScheduleView, TS_Dispo.Forms"
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "Jalbeno.Dispo.Forms.CountdownScheduleCommand"
                })
                .AsAction(new DispoChildActionConfiguration
                {
                    Id = "mainmenu.Dispo.CountdownScheduleAction",
                    OrderIndex = 160,
                    LabelId = "CountdownScheduleAction_Caption"
                });

            // OrderIndex 999 puts the history entry at the end of the tools menu.
            m_registrar.RegisterView(
                new ViewConfiguration
                    {
                        Id = "jalbeno.dispo.historyview",
                        ImplementingType = "Jalbeno.Dispo.Forms.History.HistoryView, TS_Dispo.Forms"
                    })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.dispo.showhistoryview"
                })
                .AsAction(new ToolsChildActionConfiguration
                {
                    Id = "mainmenu.extras.showhistoryview",
                    LabelId = "History",
                    OrderIndex = 999,
                });

            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.timeaccountsview",
                ImplementingType = "Jalbeno.Perso.Forms.Verwaltung.frmZeitkontenMonat, TS_Perso.Forms",
                RequiredPermissions = "ZeitkontenMonat",
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.perso.showtimeaccountsview"
                })
                .AsAction(new ClosingsChildActionConfiguration
                {
                    Id = "mainmenu.closings.showtimeaccountsview",
                    OrderIndex = 330,
                    LabelId = "Zeitkonten pro Monat (auszahlen)"
                });

            // LabelId here is a resource key, not literal text. Other views in this module pass
            // display text directly as LabelId.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.dispo.tourmanagementview",
                ImplementingType = "Jalbeno.Dispo.Forms.Tours.TourManagementView, TS_Dispo.Forms"
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.dispo.showtourmanagementview"
                })
                .AsAction(new DispoChildActionConfiguration
                {
                    Id = "mainmenu.dispo.showtourmanagementview",
                    LabelId = "mainmenu_dispo_showtourmanagementview",
                    OrderIndex = 999
                });

            // Like the contract details view, tour details is reachable only through its command,
            // typically from the tour management view. The nested ViewNameGenerator supplies the
            // name for each opened instance.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.dispo.tourdetailsview",
                ImplementingType = "Jalbeno.Dispo.Forms.Tours.TourDetailsView, TS_Dispo.Forms",
                ViewNameGeneratorType = "Jalbeno.Dispo.Forms.Tours.TourDetailsView+ViewNameGenerator, TS_Dispo.Forms"
            })
                .WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.dispo.showtourdetailsview"
                });
            
            // These commands are registered without a view. The implementing type is loaded from
            // TS_Perso.Forms by name when the command is run.
            m_registrar.RegisterCommand(new CommandConfiguration
                                            {
                                                Id = "jalbeno.perso.showdailydepartmentdataviewcommand",
                                                ImplementingTypeName = "Jalbeno.Perso.Forms.Commands.ShowDailyDepartmentDataViewCommand, TS_Perso.Forms"
                                            });

            m_registrar.RegisterCommand(new CommandConfiguration
                                            {
                                                Id = "jalbeno.perso.createdefaultbonusesfortourcontractscommand",
                                                ImplementingTypeName = "Jalbeno.Perso.Forms.Commands.CreateDefaultBonusesForTourContractsCommand, TS_Perso.Forms"
                                            });


            Dependency.RegisterSingleton<IDepartmentScheduleService, DepartmentScheduleService>();


        }
    }
}
