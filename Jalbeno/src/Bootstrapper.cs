/*
 * Builds the application's dependency container, main window shell and module catalog for a
 * bootstrapper base class that calls these overrides. The container is a child of one handed in by
 * the caller, and the logger is resolved from that parent. ConfigureContainer maps a long list of
 * service interfaces to default classes, but only where no mapping exists yet, so an earlier
 * mapping is kept. It then runs the base configuration and finally registers built-in views and
 * commands through a registrar resolved from the container. Modules are looked for as assemblies
 * beside the entry program whose file names match a pattern.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.SqlServer.MessageBox;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl.Unity;
using Jalbeno.Core.Modularity;
using Jalbeno.Core.Regions;
using Jalbeno.Core.Services;
using Jalbeno.Core.Settings;
using Jalbeno.Core.Forms.Taskbar;
using Jalbeno.Core.Interfaces;
using Jalbeno.CompositeExtensions;
using Common.Logging;
using Jalbeno.CompositeExtensions.Regions;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.License;
using Jalbeno.Core.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Interfaces;
using Jalbeno.Core.SUPA;

namespace Jalbeno
{

    public class Bootstrapper : TsUnityBootstrapper
    {
        /// <summary>
        /// Container supplied by the caller; both the child container and the logger are drawn from
        /// it.
        /// </summary>
        private readonly UnityContainer m_parentContainer;

        public Bootstrapper(UnityContainer parentContainer)
        {
            m_parentContainer = parentContainer;
        }


        /// <summary>
        /// The shell is registered as an instance, so every later resolve of IShell gets this same
        /// MainShell object rather than a new one.
        /// </summary>
        protected override object CreateShell()
        {
            MainShell shell = new MainShell();
            Container.RegisterInstance<IShell>(shell);

            return shell;
        }

        /// <summary>
        /// Unity lets a child container resolve types registered in its parent, while registrations
        /// added here stay in the child and do not change the parent.
        /// </summary>
        protected override IUnityContainer CreateContainer()
        {
            var childContainer = m_parentContainer.CreateChildContainer();
            UnityExtensions.InitializeServiceLocator(childContainer);
            return childContainer;
        }

        protected override void ConfigureContainer()
        {

            // setup this extension so it will resolve Lazy<T> objects
            Container.AddNewExtension<LazySupportExtension>();
            
            // The boolean picks the lifetime: true gives one shared instance per container, false
            // gives a new instance on every resolve.
            RegisterTypeIfMissing<Core.Modularity.IModuleManager, Core.Modularity.ModuleManager>(true);
            RegisterTypeIfMissing<ISecurityService, SecurityService>(true);
            RegisterTypeIfMissing<Core.History.IHistoryService, Core.History.HistoryService>(true);
            RegisterTypeIfMissing<IResourceService, ResourceService>(true);
            RegisterTypeIfMissing<IRegionManager, RegionManager>(true);
            RegisterTypeIfMissing<IViewService, ViewService>(true);
            RegisterTypeIfMissing<ILicenseManager, LicenseManager>(true);
            RegisterTypeIfMissing<IMessageService, WinFormsMessageService>(true);
         
            RegisterTypeIfMissing<IFileService, FileService>(true);
            RegisterTypeIfMissing<ITaxService, TaxService>(true);
            RegisterTypeIfMissing<IMailerService, ClientMailerService>(true);
            RegisterTypeIfMissing<IUserService, UserService>(true);
            RegisterTypeIfMissing<IAttachmentToolsService, AttachmentToolsService>(true);
            RegisterTypeIfMissing<IDocumentBuilder, TsDocumentBuilder>(true);
            RegisterTypeIfMissing<Core.Documents.IDocumentOutputService, Core.Forms.Documents.DocumentOutputService>(true);
            RegisterTypeIfMissing<Core.Forms.IReportTemplateOutputService, Core.Forms.Documents.ReportTemplateOutputService>(true);

            RegisterTypeIfMissing<IAppointmentService, AppointmentService>(true);
            
            RegisterTypeIfMissing<Jalbeno.Core.Interfaces.IAbsenteeismService,AbsenteeismService>(true);

            RegisterTypeIfMissing<IActionService, ActionService>(true);
            RegisterTypeIfMissing<ICommandService, CommandService>(true);
            RegisterTypeIfMissing<IToolbarFactory, ToolbarFactory>(true);
            RegisterTypeIfMissing<ITaskbarService, TaskbarService>(true);
            // Transient on purpose in the sense of the flag: each resolve of IRegistrar builds a
            // new Registrar.
            RegisterTypeIfMissing<IRegistrar, Registrar>(false);

            RegisterTypeIfMissing<ISerializerService,XmlSerializerService>(true);

            RegisterTypeIfMissing<Framework.Converter.Interfaces.IConverterFieldSettingsSerializerService, Framework.Converter.ConverterFieldSettingsSerializer>(true);
            RegisterTypeIfMissing<Framework.Converter.Interfaces.IConverterConditionSerializerService, Framework.Converter.ConverterConditionSerializerService>(true);
     
            RegisterTypeIfMissing<IPointInTimeSerializerService, PointInTimeSerializerService>(true);
            RegisterTypeIfMissing<IPlanPermissionsSettingsService, PlanPermissionsSettingsService>(true);
            RegisterTypeIfMissing<IActivityBasedPlanService, ActivityBasedPlanService>(true);
            RegisterTypeIfMissing<Core.PlanGenerator.IPlanService, Core.PlanGenerator.PlanService>(true);

            RegisterTypeIfMissing<ISettingsService,SettingsService>(true);
            RegisterTypeIfMissing<IValidationService, ValidationService>(true);
            RegisterTypeIfMissing<IColorService, ColorService>(true);
            RegisterTypeIfMissing<IJobService, JobService>(true);

            // The services the IPC server's RemoteDailyScheduleService answers through.
            RegisterTypeIfMissing<IActivityService, ActivityService>(true);
            RegisterTypeIfMissing<IActivityViewService, Core.Forms.Services.ActivityViewService>(true);
            RegisterTypeIfMissing<ICastService, CastService>(true);
            RegisterTypeIfMissing<ICastViewService, Core.Forms.Services.CastViewService>(true);
            RegisterTypeIfMissing<DataClasses.Dispo.IProductionDepartmentInformationService, ProductionDepartmentInformationService>(true);
            RegisterTypeIfMissing<DataClasses.Dispo.IActivityDepartmentInformationService, ActivityDepartmentInformationService>(true);
            RegisterTypeIfMissing<IDailyScheduleService, DailyScheduleService>(true);
            
            // Both module-loading services are transient, so each resolve yields a fresh object.
            RegisterTypeIfMissing<IModuleLoadErrorStrategy, ModuleLoadErrorStrategy>(false);
            RegisterTypeIfMissing<IModuleInitializer, CustomModuleInitializer>(false);

            RegisterTypeIfMissing<IMainWindow, MainForm>(true);
        
            // The base configuration runs after the defaults above, so those mappings are already
            // present when it runs.
            base.ConfigureContainer();

            // Must come after the container is fully configured, because RegisterViews resolves
            // IRegistrar from it.
            RegisterViews();
        }

        /// <summary>The views of the program's own libraries, which the parts show through their commands.</summary>
        private void RegisterViews()
        {
            // Since IRegistrar is registered without the singleton flag, this is a new Registrar
            // instance used only for the registrations below.
            IRegistrar registrar = Container.Resolve<IRegistrar>();

            // The preview of a report the caller hands ("report"), each in a view of its own.
            registrar.RegisterView(new Core.Forms.Views.TsDocumentPreviewViewConfiguration
            {
                Id = "jalbeno.core.tsdocumentpreview",
                ViewNameGeneratorType = typeof(Core.Forms.Views.TsDocumentPreviewView.ViewNameGenerator).AssemblyQualifiedName
            }).WithCommand(new ShowViewCommandConfiguration
            {
                Id = "jalbeno.core.showtsdocumentpreview"
            });

            // The options dialog of the registered options pages, under the Tools menu.
            registrar.RegisterCommand(new ShowDialogCommandConfiguration
            {
                Id = "jalbeno.core.showoptionsdialog",
                DialogType = typeof(Core.Forms.Views.OptionsDialog).AssemblyQualifiedName
            }).AsAction(new Core.ActionConfigurations.ToolsChildActionConfiguration
            {
                Id = "mainmenu.tools.options",
                LabelId = "Options",
                OrderIndex = 1000
            });
        }


        /// <summary>
        /// Resolving an interface that has no registration throws in Unity, so the parent container
        /// must have ILog registered before this runs.
        /// </summary>
        protected override ILog CreateLogger()
        {
            return m_parentContainer.Resolve<ILog>();
        }


        protected override IModuleCatalog CreateModuleCatalog()
        {

            // Modules are searched in the folder of the entry program's executable. The pattern
            // needs "ts_", then one or more dot-ended segments of at least one character, then
            // "dll": "ts_plan.dll" and "ts_core.forms.dll" match, while "ts_.dll" and
            // "ts_plan.exe" do not.
            return new CustomModuleCatalog
                {
                    ModulePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                    FilePattern = @"^ts_([^\.]+\.)+dll$"
                };
        }

        /// <summary>
        /// Registers the given object under TFrom only when no mapping for TFrom exists; an
        /// existing registration is left untouched.
        /// </summary>
        private void RegisterInstanceIfMissing<TFrom>(TFrom instance)
        {
            if (!Container.IsTypeRegistered(typeof(TFrom)))
            {
                Container.RegisterInstance(instance);
            }
        }

        /// <summary>
        /// The constraint makes sure at compile time that TTo can be assigned to TFrom. When TFrom
        /// is already registered, nothing changes, whatever the flag says.
        /// </summary>
        private void RegisterTypeIfMissing<TFrom, TTo>(bool registerAsSingleton)
            where TTo : TFrom
        {
            if (!Container.IsTypeRegistered(typeof(TFrom)))
            {
                if (registerAsSingleton)
                {
                    // ContainerControlledLifetimeManager makes the container create one TTo on
                    // first resolve and hand that same object back on each later resolve.
                    Container.RegisterType(typeof(TFrom), typeof(TTo), new ContainerControlledLifetimeManager());
                }
                else
                {
                    // With no lifetime manager given, Unity's default is transient, so a new TTo
                    // is built for each resolve.
                    Container.RegisterType<TFrom, TTo>();
                }
            }
        }

    }
}
