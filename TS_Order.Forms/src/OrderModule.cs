/*
 * Wires the order features into the host application when Prism calls Initialize on this module.
 * The constructor only keeps the registrar. Initialize first loads the string resources, then
 * registers services and named page, dashboard and job implementations with the Dependency
 * container. It then registers views, commands and menu or toolbar actions through the registrar.
 * Each fluent chain ties a view to a show command and that command to a menu entry. Implementing
 * types are given as assembly-qualified name strings.
 */
using System.Collections.Generic;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Forms;
using Jalbeno.Framework.Annotations;
using Jalbeno.Order.Export;
using Jalbeno.Order.Forms.Commands;
using Jalbeno.Order.Forms.Export;
using Jalbeno.Order.Forms.Settings;
using Jalbeno.Order.Wpf.DashboardPages;


namespace Jalbeno.Order.Forms {
    /// <summary>
    /// Prism's Module attribute lists this module under the name "Order".
    /// </summary>
    [UsedImplicitly]
    [Core.JalbenoProduct(JalbenoProduct.Order)]
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "Order")]
    public class OrderModule : Microsoft.Practices.Prism.Modularity.IModule {
        /// <summary>
        /// The registrar is the module's only state and is used only inside Initialize.
        /// </summary>
        private readonly IRegistrar m_registrar;
        /// <summary>
        /// Nothing is registered here; all registration waits until Initialize runs.
        /// </summary>
        public OrderModule(IRegistrar registrar) {
            m_registrar = registrar;

        }

        public void Initialize() {
            // The labels of the actions below are string resources of this module.
            m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);
            // These services are registered without a name, so resolving either interface yields
            // the implementation given here.
            Dependency.Register<Core.IOrderService, OrderService>();
            Dependency.Register<ICashFundService, CashFundService>();


            // Several option pages share the IOptionsPage contract, so each gets its own name
            // string to be kept as a separate entry.
            Dependency.Register<IOptionsPage, OrderSettingsPage>(false, "OrderSettingsPage");
            Dependency.Register<IOptionsPage, OrderValidationOptionPage>(false, "OrderValidationOptionPage");
            // The registration name here is the string the provider is keyed by; it differs from the
            // contract validation provider's key, so both providers stay registered.
            Dependency.Register<IDashboardViewProvider, OrderValidationDashboardViewProvider>(false, "OrderValidationDashboardViewProvider");
            Dependency.Register<IOptionsPage, CashFundPositionValidationOptionPage>(false, "CashFundPositionValidationOptionPage");

            // The export job is added under the IJob contract by name, beside any other named
            // jobs.
            Dependency.Register<IJob, OrderExportJob>(false, "OrderExportJob");

            // The management and export menus hold the entries below; each module with such entries
            // registers them (one entry per Id).
            m_registrar.RegisterAction(new ManagementActionConfiguration());
            m_registrar.RegisterAction(new ExportActionConfiguration());

            // RegisterView returns an object whose WithCommand adds a command that shows the view,
            // and AsAction hangs that command in the management menu. OrderIndex 250 here and 255
            // for cash funds set the two entries' relative position.
            m_registrar.RegisterView(new ViewConfiguration {
                    Id = "jalbeno.order.forms.OrderManagementView",
                    ImplementingType = "Jalbeno.Order.Forms.OrderManagementView, TS_Order.Forms"
            }).WithCommand(new ShowViewCommandConfiguration {
                    Id = "jalbeno.order.ShowOrderManagementView"
            }).AsAction(new ManagementChildActionConfiguration {
                    Id = "mainmenu.management.ShowOrderManagementView",
                    LabelId = "mainmenu_management_ShowOrderManagementView",
                    IconId = "Order",
                    OrderIndex = 250
            });

            // The '+' in the generator type name is the CLR form for a nested type, here
            // ViewNameGenerator inside OrderDetailView. This view has no menu entry and is opened
            // only through its command Id.
            m_registrar.RegisterView(new ViewConfiguration {
                    Id = "jalbeno.order.OrderDetailView",
                    ViewNameGeneratorType = "Jalbeno.Order.Forms.OrderDetailView+ViewNameGenerator, TS_Order.Forms",
                    ImplementingType = "Jalbeno.Order.Forms.OrderDetailView, TS_Order.Forms"
            }).WithCommand(new ShowViewCommandConfiguration {
                    Id = "jalbeno.order.ShowOrderDatailView"
            });

            // One command backs two toolbar actions. The split button passes OrderType "0". The
            // child entry names the button's Id as its ParentId and passes OrderType "1".
            // Parameter values are strings even though they look numeric.
            m_registrar.RegisterCommand(new CommandConfiguration {
                    Id = "jalbeno.order.AddOrderCommand",
                    ImplementingTypeName = "Jalbeno.Order.Forms.Commands.AddOrderCommand, TS_Order.Forms"
            }).AsAction(new MainToolbarActionConfiguration {
                    Id = "maintoolbar.order.ShowOrderDatailView",
                    LabelId = "mainmenu_management_ShowOrderDatailView",
                    IconId = "AddOrder",
                    Style = ActionStyle.SplitButton,
                    OrderIndex = 115,
                    CommandParameters = new Dictionary<string, string> {
                            {"OrderType", "0"}
                    }
            }).AsAction(new MainToolbarActionConfiguration {
                    ParentId = "maintoolbar.order.ShowOrderDatailView",
                    Id = "maintoolbar.order.ShowOrderDatailViewTravelExpense",
                    LabelId = "maintoolbar_addorder_travelexpense",
                    OrderIndex = 120,
                    CommandParameters = new Dictionary<string, string> {
                            {"OrderType", "1"}
                    }
            });

            // The view and its show command use the same Id string, and no menu action is
            // attached.
            m_registrar.RegisterView(new ViewConfiguration {
                    Id = "jalbeno.order.CashFundDetailsView",
                    ImplementingType = "Jalbeno.Order.Forms.CashFundDetailsView, TS_Order.Forms"
            }).WithCommand(new ShowViewCommandConfiguration {
                    Id = "jalbeno.order.CashFundDetailsView"
            });

            m_registrar.RegisterView(new ViewConfiguration {
                    Id = "jalbeno.order.CashFundsManagementView",
                    ImplementingType = "Jalbeno.Order.Forms.CashFundsManagementView, TS_Order.Forms"
            }).WithCommand(new ShowViewCommandConfiguration {
                    Id = "jalbeno.order.CashFundsManagementView"
            }).AsAction(new ManagementChildActionConfiguration {
                    Id = "mainmenu.management.CashFundsManagementView",
                    LabelId = "mainmenu_management_CashFundsManagementView",
                    IconId = "Wallet",
                    OrderIndex = 255
            });

            // This dialog command appears under the export menu registered by
            // ExportActionConfiguration above. That is why the export menu is registered before
            // this entry.
            m_registrar.RegisterCommand(new ShowDialogCommandConfiguration {
                    Id = "jalbeno.export.showorderexportdialog",
                    DialogType = "Jalbeno.Order.Forms.Export.OrderExportDialog, TS_Order.Forms"
            }).AsAction(new ExportChildActionConfiguration {
                    Id = "mainmenu.export.showorderexportdialog",
                    OrderIndex = 100,
                    LabelId = "mainmenu_export_showexportorderdialog"
            });

            // The registration name comes from typeof(...).Name, for example "OrderListPage", so
            // each key equals its class name.
            Dependency.Register<IOrderListControl, OrderListPage>(false, typeof(OrderListPage).Name);
            Dependency.Register<IOrderListControl, GroupedOrderListPage>(false, typeof(GroupedOrderListPage).Name);

            // Four plan settings pages share IPlanSettingsPage, each keyed by its class name in
            // the same way.
            Dependency.Register<IPlanSettingsPage, OrderExportPlanSettingsPage>(false, typeof(OrderExportPlanSettingsPage).Name);       
            Dependency.Register<IPlanSettingsPage, GeneralPlanSettingsPage>(false, typeof(GeneralPlanSettingsPage).Name);
            Dependency.Register<IPlanSettingsPage, ExportPlanSettingsPage>(false, typeof(ExportPlanSettingsPage).Name);
            Dependency.Register<IPlanSettingsPage, ColumnSettingsPage>(false, typeof(ColumnSettingsPage).Name);
        }
    }
}
