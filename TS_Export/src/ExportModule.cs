/*
 * Keeps a keyed collection of export providers and registers the export module's services, menu
 * commands and taskbar entry. During Initialize, ExportModule puts the option page, export job,
 * export providers and a single shared ExportManager into the Dependency container, then adds the
 * menu actions and a jump-list item. ExportManager builds its dictionary from the providers it is
 * handed, keyed by each provider's versioned name. It supports lookup by that name and can find
 * newer versions of a provider with the same name. It also reads export records through a
 * plan-export data class bound to the current connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Taskbar;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Export.FlexExport;
using Jalbeno.Export.Forms;
using Jalbeno.Export.Properties;
using Jalbeno.Export.Xml;
using Jalbeno.Export.XmlProductionRoot;
using Jalbeno.Framework;

namespace Jalbeno.Export
{
    [Module(ModuleName = "Export.Core")]
    [JalbenoProduct(JalbenoProduct.ExportOnly)]
    public class ExportModule : IModule
    {
        private readonly IRegistrar m_registrar;
        private readonly ITaskbarService m_taskbarService;

        public ExportModule(IRegistrar registrar, ITaskbarService taskbarService)
        {
            m_registrar = registrar;
            m_taskbarService = taskbarService;
        }

        public void Initialize()
        {
            m_registrar.RegisterStringResources(Jalbeno.Export.Properties.Resources.ResourceManager);

            // Each implementation gets its own registration name, so many IActivityExport types
            // (the ProductionRoot, CSV and data-class variants) can sit side by side under one
            // interface.
            Dependency.Register<IOptionsPage, ExportOptionsPage>(false, "ExportOptions");
            Dependency.Register<IJob, RunExportJob>(false, "exportjob");
            // As a singleton, there is one ExportManager, so providers added or removed through
            // RegisterActivityExport are seen by every caller that resolves IExportManager.
            Dependency.RegisterSingleton<IExportManager, ExportManager>();
            Dependency.Register<IActivityExport, JalbenoExportProductionRoot>(false, "JalbenoExportProductionRoot");
            Dependency.Register<IActivityExport, JalbenoExportProductionRoot2>(false, "JalbenoExportProductionRoot2");
            Dependency.Register<IActivityExport, JalbenoExportProductionRoot3>(false, "JalbenoExportProductionRoot3");
            Dependency.Register<IActivityExport, JalbenoExportProductionRoot4>(false, "JalbenoExportProductionRoot4");
            Dependency.Register<IActivityExport, JalbenoExportProductionRoot5>(false, "JalbenoExportProductionRoot5");
            Dependency.Register<IActivityExport, JalbenoExportProductionRoot6>(false, "JalbenoExportProductionRoot6");
            Dependency.Register<IActivityExport, JalbenoExportProductionRoot7>(false, "JalbenoExportProductionRoot7");
            Dependency.Register<IActivityExport, JalbenoExportProductionRoot8>(false, "JalbenoExportProductionRoot8");
            Dependency.Register<IActivityExport, JalbenoExportProductionRoot9>(false, "JalbenoExportProductionRoot9");
            Dependency.Register<IActivityExport, JalbenoExport>(false, "JalbenoExport");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_0.CsvExport>(false, "CsvExport_1.0");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_1.CsvExport>(false, "CsvExport_1.1");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_2.CsvExport>(false, "CsvExport_1.2");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_3.CsvExport>(false, "CsvExport_1.3");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_4.CsvExport>(false, "CsvExport_1.4");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_5.CsvExport>(false, "CsvExport_1.5");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_6.CsvExport>(false, "CsvExport_1.6");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_7.CsvExport>(false, "CsvExport_1.7");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_8.CsvExport>(false, "CsvExport_1.8");
            Dependency.Register<IActivityExport, Jalbeno.Export.Csv_1_9.CsvExport>(false, "CsvExport_1.9");
            Dependency.Register<IActivityExport, DataClassExport>(false, "DataClassExport");

            m_registrar.RegisterAction(new ExportActionConfiguration());

            // RegisterCommand returns a registrar for the new command, and AsAction then puts that
            // command on the export menu as a child item.
            IActionRegistrar showExportDispoDataDialogActionRegistrar = m_registrar.RegisterCommand(new ShowDialogCommandConfiguration()
            {
                Id = "jalbeno.export.showexportdispodatadialog",
                DialogType = "Jalbeno.Export.Forms.DispoExportDialog, TS_Export"
            });
            showExportDispoDataDialogActionRegistrar.AsAction(new ExportChildActionConfiguration()
            {
                Id = "mainmenu.export.showexportdispodatadialog", OrderIndex = 1, LabelId = "mainmenu_export_showexportdispodatadialog"
            });

            // Starts the same ExportViewer.exe as the runexportviewer command below, but from the
            // taskbar jump list rather than the menu.
            m_taskbarService.RegisterJumpListItem(new JumpListItemConfiguration()
            {
                CategoryId = "taskbar.tasks", Id = "taskbar.tasks.runexportviewer",
                LabelId = "taskbar_tasks_runexportviewer", ProgramPath = "ExportViewer.exe", OrderId = 20
            });

            IActionRegistrar runExportViewerActionRegistrar = m_registrar.RegisterCommand(new RunProgramCommandConfiguration()
                                                                                          {
                                                                                              Id = "jalbeno.export.runexportviewer",
                                                                                              FileName = "ExportViewer.exe"
                                                                                          });
            runExportViewerActionRegistrar.AsAction(new ExportChildActionConfiguration()
            {
                Id = "mainmenu.export.runexportviewer", LabelId = "mainmenu_export_runexportviewer", IconId = "ExportViewer_16x16", OrderIndex = 40
            });

            // The order indices 1, 39 and 40 place this separator just before the run-viewer item
            // and after the dispo-data item when items are sorted by index.
            m_registrar.RegisterAction(new ExportChildActionConfiguration()
                                       {
                                           Id = "mainmenu.export.runexportviewerseparator", Style = ActionStyle.Separator, OrderIndex = 39
                                       });
        }
    }

    /// <summary>
    /// Holds providers by versioned name and hands out export records, creating the plan-export
    /// data access object only when it is first needed.
    /// </summary>
    internal class ExportManager : IExportManager
    {
        /// <summary>
        /// Only one provider can be stored for each versioned name.
        /// </summary>
        private readonly Dictionary<string, IActivityExport> m_registeredActivityExports;
        /// <summary>
        /// Stays unbuilt until GetNew is first called, so creating the manager does not touch the
        /// connection.
        /// </summary>
        private readonly Lazy<Jalbeno.DataClasses.Plan.ts_DataPlanExport_C> m_exportDal;

        public ExportManager(IEnumerable<IActivityExport> activityExports)
        {
            // ToDictionary throws ArgumentException if two injected providers report the same
            // versioned name, so the manager is never built in that case.
            m_registeredActivityExports = activityExports.ToDictionary(e => e.GetVersionedName());
            m_exportDal = new Lazy<Jalbeno.DataClasses.Plan.ts_DataPlanExport_C>(() => new Jalbeno.DataClasses.Plan.ts_DataPlanExport_C(ts_evt.aktConnection, -1));
        }

        #region IExportManager Members

        public void RegisterActivityExport(IActivityExport export)
        {
            Requires.NotNull(export, "export");
            // Dictionary.Add throws ArgumentException if a provider with this versioned name is
            // already registered.
            m_registeredActivityExports.Add(export.GetVersionedName(), export);
        }

        public void UnregisterActivityExport(IActivityExport export)
        {
            Requires.NotNull(export, "export");
            // If the name is not registered, Remove returns false and nothing happens.
            m_registeredActivityExports.Remove(export.GetVersionedName());
        }

        public IActivityExport[] GetRegisteredActivityExports()
        {
            return m_registeredActivityExports.Values.ToArray();
        }

        public IActivityExport GetActivityExport(string name)
        {
            IActivityExport export;
            // Returns null for an unknown name, while a null name makes TryGetValue throw
            // ArgumentNullException.
            if (m_registeredActivityExports.TryGetValue(name, out export))
            {
                return export;
            }
            return null;
        }

        public Jalbeno.DataClasses.Plan.ts_DataPlanExport GetNew()
        {
            return m_exportDal.Value.GetNew();
        }

        public IList<Jalbeno.DataClasses.Plan.ts_DataPlanExport> GetExportList()
        {
            // Creates a new collection on the current connection each time instead of reusing the
            // lazy instance, so every call reads the records again.
            return new Jalbeno.DataClasses.Plan.ts_DataPlanExport_C(ts_evt.aktConnection).ToList();
        }

        public IEnumerable<IActivityExport> GetPossibleUpgrades(IActivityExport provider)
        {
            Requires.NotNull(provider, "provider");
            var providerVersion = provider.GetFullVersion();
            var providerName = provider.Name;

            // The query is deferred, so it reads the dictionary when enumerated and reflects later
            // registrations, while providerVersion is fixed at call time. For example, a provider
            // at 1.2 with same-name entries at 1.1, 1.2 and 1.5 yields only 1.5. Registering
            // during enumeration throws InvalidOperationException.
            var result = from e in m_registeredActivityExports.Values
                         where e.Name == providerName && e.GetFullVersion() > providerVersion
                         orderby e.GetFullVersionedName()
                         select e;
            return result;
        }

        #endregion 
    }
}
