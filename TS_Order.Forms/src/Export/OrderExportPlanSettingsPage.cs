/*
 * Settings page for order export plans that binds two order-status lookups and a text box to an
 * OrderExportPlanSettings object through a BindingSource. At construction the binding source is
 * typed and both lookups are filled from the cached order-state list. Setting Plan points the
 * binding source at the plan's PlanSettings, so the bound controls show and edit those settings.
 * Caption, Sort and NameIdentifier tell the settings dialog how to label, order and select this
 * tab.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Dispo.Forms;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.Export
{
    public class OrderExportPlanSettingsPage : UserControl, IPlanSettingsPage
    {
        private BindingSource m_bindingSource;
        private ts_DataOrderExportPlan m_plan;

        private IContainer components;
        private LookUpEdit cboOrderStatus;
        private LookUpEdit cboNewOrderStatus;
        private Label lblAfterExportstatus;
        private Label lblExportstatus;
        private Label lblField;
        private TextBox txtField;

        public OrderExportPlanSettingsPage()
        {
            InitializeComponent();

            // In the designer no data bindings are set up.
            if (DesignUtilities.InDesignMode)
                return;

            InitializeDataBindings();
        }

        private void InitializeDataBindings()
        {
            // Typed by OrderExportPlanSettings so the bindings can be built before any plan is
            // known; the Plan setter later swaps in the real settings object.
            m_bindingSource = new BindingSource { DataSource = typeof(OrderExportPlanSettings) };

            // One cached order-state list fills both lookups.
            var dal = ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.OrderState);

            cboOrderStatus.SetData("Name", dal);
            cboOrderStatus.Bind<LookUpEdit, OrderExportPlanSettings>(c => c.EditValue, m_bindingSource, p => p.OldOrderStatus);
            cboOrderStatus.SelectFirstItem();

            cboNewOrderStatus.SetData("Name", dal);
            cboNewOrderStatus.Bind<LookUpEdit, OrderExportPlanSettings>(c => c.EditValue, m_bindingSource, p => p.NewOrderStatus);
            cboNewOrderStatus.SelectFirstItem();

            // Binds the text box to SupplierField of the settings.
            txtField.Bind<TextBox, OrderExportPlanSettings>(t => t.Text, m_bindingSource, s => s.SupplierField);
        }

        public ts_DataPlan Plan
        {
            get
            {
                return m_plan;
            }

            set
            {
                // A value that is not a ts_DataOrderExportPlan leaves m_plan null, and the binding
                // source keeps its previous data source.
                m_plan = value as ts_DataOrderExportPlan;

                if (m_plan != null)
                {
                    m_bindingSource.DataSource = m_plan.PlanSettings;
                }
            }
        }

        public string Caption { get { return Resources.OrderExportPlanSettingsPage_Caption; } }

        /// <summary>
        /// The settings dialog orders tabs by this value, ascending.
        /// </summary>
        public int Sort { get { return 250; } }

        /// <summary>
        /// Matched against the configuration's SettingsPages list when the dialog filters pages.
        /// </summary>
        public string NameIdentifier { get { return "OrderExportPlanSettingsPage"; } }
        
        public bool IsVisible(ts_DataActivityBasedPlanBase plan)
        {
            return true;
        }

        /// <summary>
        /// Does no work and always returns true.
        /// </summary>
        public bool EndPageEdit()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OrderExportPlanSettingsPage));
            cboOrderStatus = new LookUpEdit();
            cboNewOrderStatus = new LookUpEdit();
            lblAfterExportstatus = new Label();
            lblExportstatus = new Label();
            lblField = new Label();
            txtField = new TextBox();
            ((ISupportInitialize)cboOrderStatus.Properties).BeginInit();
            ((ISupportInitialize)cboNewOrderStatus.Properties).BeginInit();
            SuspendLayout();

            resources.ApplyResources(cboOrderStatus, "cboOrderStatus");
            cboOrderStatus.Name = "cboOrderStatus";
            cboOrderStatus.Properties.Buttons.AddRange(new[]
            {
                new EditorButton((ButtonPredefines)resources.GetObject("cboOrderStatus.Properties.Buttons"))
            });

            resources.ApplyResources(cboNewOrderStatus, "cboNewOrderStatus");
            cboNewOrderStatus.Name = "cboNewOrderStatus";
            cboNewOrderStatus.Properties.Buttons.AddRange(new[]
            {
                new EditorButton((ButtonPredefines)resources.GetObject("cboNewOrderStatus.Properties.Buttons"))
            });

            resources.ApplyResources(lblAfterExportstatus, "lblAfterExportstatus");
            lblAfterExportstatus.Name = "lblAfterExportstatus";

            resources.ApplyResources(lblExportstatus, "lblExportstatus");
            lblExportstatus.Name = "lblExportstatus";

            resources.ApplyResources(lblField, "lblField");
            lblField.Name = "lblField";

            resources.ApplyResources(txtField, "txtField");
            txtField.Name = "txtField";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(txtField);
            Controls.Add(lblField);
            Controls.Add(cboOrderStatus);
            Controls.Add(cboNewOrderStatus);
            Controls.Add(lblAfterExportstatus);
            Controls.Add(lblExportstatus);
            Name = "OrderExportPlanSettingsPage";
            ((ISupportInitialize)cboOrderStatus.Properties).EndInit();
            ((ISupportInitialize)cboNewOrderStatus.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
