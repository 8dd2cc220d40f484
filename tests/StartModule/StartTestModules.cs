/*
 * Test modules and UI targets that the start tests load and click. ZetaModule (product Dispo)
 * registers a Start test dropdown, a view with its show command, a toolbar dialog command and a
 * job. AlphaModule depends on ZetaModule and adds a separator to its menu, while BudgetStartModule
 * belongs to Budget. Each Initialize appends its name to ModuleLog, so the list order is the
 * initialization order. The dialog and the job count their shows and runs in static fields that
 * the tests read before and after acting.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Microsoft.Practices.Prism.Modularity;

namespace Jalbeno.Tests.StartModule
{
    /// <summary>The modules initialized so far, in order.</summary>
    public static class ModuleLog
    {
        /// <summary>
        /// Static and shared by every start in the same domain, so tests clear it before they
        /// assert on it.
        /// </summary>
        public static readonly List<string> Initialized = new List<string>();
    }

    /// <summary>Registers a main menu entry that opens a view, and a job.</summary>
    [Module(ModuleName = "Start.Zeta")]
    [JalbenoProduct(JalbenoProduct.Dispo)]
    public class ZetaModule : IModule
    {
        private readonly IRegistrar m_registrar;

        public ZetaModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        public void Initialize()
        {
            ModuleLog.Initialized.Add("Start.Zeta");
            // Its Id is the ParentId of the show-view action and of AlphaModule's separator, so
            // both nest in this dropdown.
            m_registrar.RegisterAction(new ActionConfiguration { Id = "mainmenu.starttest", ParentId = "mainmenu", LabelId = "Start test", Style = ActionStyle.Dropdown, OrderIndex = 10 });
            // ImplementingType is an assembly-qualified name string, so the type and the assembly
            // name TS_StartModule must match exactly.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "starttest.view",
                ImplementingType = "Jalbeno.Tests.StartModule.StartTestView, TS_StartModule"
            }).WithCommand(new ShowViewCommandConfiguration { Id = "starttest.showview" })
              .AsAction(new ActionConfiguration { Id = "mainmenu.starttest.showview", ParentId = "mainmenu.starttest", LabelId = "Show test view", OrderIndex = 1 });
            m_registrar.RegisterCommand(new ShowDialogCommandConfiguration
            {
                Id = "starttest.showdialog",
                DialogType = "Jalbeno.Tests.StartModule.StartTestDialog, TS_StartModule"
            }).AsAction(new ActionConfiguration { Id = "maintoolbar.starttest.showdialog", ParentId = "maintoolbar", LabelId = "Test dialog" });
            // Registered under the name starttestjob, the same as the job's Name and its switch.
            Dependency.Register<IJob, StartTestJob>(false, "starttestjob");
        }
    }

    /// <summary>Depends on Start.Zeta and adds an entry to its menu.</summary>
    [ModuleDependency("Start.Zeta")]
    public class AlphaModule : IModule
    {
        private readonly IRegistrar m_registrar;

        public AlphaModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        public void Initialize()
        {
            ModuleLog.Initialized.Add("AlphaModule");
            // OrderIndex 0 places the separator above the show-view entry, which has OrderIndex 1.
            m_registrar.RegisterAction(new ActionConfiguration { Id = "mainmenu.starttest.separator", ParentId = "mainmenu.starttest", Style = ActionStyle.Separator, OrderIndex = 0 });
        }
    }

    /// <summary>Belongs to another product than Start.Zeta.</summary>
    [JalbenoProduct(JalbenoProduct.Budget)]
    public class BudgetStartModule : IModule
    {
        public void Initialize()
        {
            ModuleLog.Initialized.Add("BudgetStartModule");
        }
    }

    public class StartTestView : UserControl
    {
    }

    /// <summary>A dialog that notes it was shown and closes at once.</summary>
    public class StartTestDialog : Form
    {
        public static int Shown;

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // Counted before Close, so the increment is in place once ShowDialog returns.
            Shown++;
            // Closing right away lets the toolbar command finish without user input.
            Close();
        }
    }

    /// <summary>Runs with the switch /starttestjob.</summary>
    public class StartTestJob : IJob
    {
        public static int Runs;

        public string Name
        {
            get { return "starttestjob"; }
        }

        public string Description
        {
            get { return "Start test job"; }
        }

        public IEnumerable<Argument> GetArguments()
        {
            // The switch is required, so the job runs only when /starttestjob is among the
            // arguments, as ConsoleModeRunsTheJobWhoseArgumentIsGiven checks.
            return new Argument[] { new SwitchArgument(' ', "starttestjob", false) { Optional = false } };
        }

        public void Run(IEnumerable<Argument> parsedArguments)
        {
            Runs++;
        }
    }
}
