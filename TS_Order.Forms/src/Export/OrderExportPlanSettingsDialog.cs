/*
 * Shows a modal dialog for one export plan's settings, built from setting pages resolved from the
 * dependency container. The static entry point keeps only the pages named by the plan's generator
 * configuration when one is set, orders them by Sort, puts each on its own tab, and saves the plan
 * after OK. Each page gets the plan only when its tab first becomes current, and every tab switch
 * also saves the plan. OK calls EndPageEdit on every page before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.PlanGenerator;
using Jalbeno.Dispo.Forms;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Order.Forms.Export
{
    public class OrderExportPlanSettingsDialog : Form
    {
        /// <summary>
        /// The plan being edited; handed to each page when its tab is first shown and saved on tab
        /// switches.
        /// </summary>
        ts_DataOrderExportPlan m_plan;

        private IContainer components;
        private TabControl tcSettings;
        private Panel pnlHeader;
        private LabelWithDivider lblHeadDivider;
        private Label lblDescription;
        private Label lblCaption;
        private PictureBox pbIcon;
        private Panel pnlFooter;
        private Button btnOK;
        private Button btnCancel;
        private LabelWithDivider lblFootDivider;

        /// <summary>
        /// Private, so dialogs are only built through ShowOrderExportPlanSettingsDialog, which sets
        /// m_plan.
        /// </summary>
        OrderExportPlanSettingsDialog()
        {
            InitializeComponent();

            if (DesignUtilities.InDesignMode)
                return;
        }

        [NotNull]
        public static OperationResult ShowOrderExportPlanSettingsDialog([NotNull]ts_DataOrderExportPlan plan)
        {
            Requires.NotNull(plan, "plan");

            var dlg = new OrderExportPlanSettingsDialog { m_plan = plan, lblCaption = { Text = plan.Bezeichnung } };

            var pages = Dependency.ResolveAll<IPlanSettingsPage>();
            if (plan.PlanGeneratorConfigurationType != null)
            {
                // The configuration type named by the plan is resolved, and its SettingsPages
                // lists the NameIdentifier values to keep; pages not listed are dropped.
                var configuraion = (IPlanGeneratorConfiguration<ts_DataOrderExportPlan>)Dependency.Resolve(Type.GetType(plan.PlanGeneratorConfigurationType));

                pages = pages.Where(p => configuraion.SettingsPages.Contains(p.NameIdentifier));
            }

            // Tabpages hinzufuegen
            foreach (var controlDescriptor in pages.OrderBy(p => p.Sort))
            {
                // The Tag holds the page descriptor so the OK and tab handlers can reach it from
                // the tab.
                var page = new TabPage(controlDescriptor.Caption) {Tag = controlDescriptor};
                // Each page descriptor must itself be a Control, or this cast throws
                // InvalidCastException.
                var control = (Control)controlDescriptor;

                page.Controls.Add(control);
                control.Dock = DockStyle.Fill;

                dlg.tcSettings.TabPages.Add(page);
            }

            // Anything but OK returns without saving here, with a third argument of true unlike
            // the two save results; changes already saved on tab switches stay saved.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return new OperationResult(true, string.Empty, true);
            }

            string message;
            if (plan.Save(out message))
            {
                return new OperationResult(true, string.Empty);
            }

            return new OperationResult(false, message);

        }

        /// <summary>
        /// Calls EndPageEdit on every tab's page; the values it returns are not checked before
        /// closing with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            tcSettings.TabPages.OfType<TabPage>()
                .Select(p => (IPlanSettingsPage)p.Tag)
                .ForEach(p => p.EndPageEdit());
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The newly selected page gets the plan if it has none yet, then the plan is saved.
        /// </summary>
        private void tcSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetupCurrentPage();
            m_plan.Save();
        }

        /// <summary>
        /// The tab shown on opening gets its plan here, as no tab change happens for it.
        /// </summary>
        private void CashCommandExportPlanSettingsDialog_Load(object sender, EventArgs e)
        {
            SetupCurrentPage();
        }

        /// <summary>
        /// The plan is assigned only when the page has none, so a page keeps its plan on later
        /// visits.
        /// </summary>
        private void SetupCurrentPage()
        {
            var controlDescriptor = (IPlanSettingsPage) tcSettings.SelectedTab.Tag;
            if (controlDescriptor.Plan == null)
            {
                controlDescriptor.Plan = m_plan;
            }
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
            var resources = new ComponentResourceManager(typeof(OrderExportPlanSettingsDialog));
            tcSettings = new TabControl();
            pnlHeader = new Panel();
            lblHeadDivider = new LabelWithDivider();
            lblDescription = new Label();
            lblCaption = new Label();
            pbIcon = new PictureBox();
            pnlFooter = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            lblFootDivider = new LabelWithDivider();
            pnlHeader.SuspendLayout();
            ((ISupportInitialize)pbIcon).BeginInit();
            pnlFooter.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(tcSettings, "tcSettings");
            tcSettings.Name = "tcSettings";
            tcSettings.SelectedIndex = 0;
            tcSettings.SelectedIndexChanged += tcSettings_SelectedIndexChanged;

            pnlHeader.BackColor = Color.White;
            pnlHeader.Controls.Add(lblHeadDivider);
            pnlHeader.Controls.Add(lblDescription);
            pnlHeader.Controls.Add(lblCaption);
            pnlHeader.Controls.Add(pbIcon);
            resources.ApplyResources(pnlHeader, "pnlHeader");
            pnlHeader.Name = "pnlHeader";

            resources.ApplyResources(lblHeadDivider, "lblHeadDivider");
            lblHeadDivider.Name = "lblHeadDivider";

            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";

            resources.ApplyResources(lblCaption, "lblCaption");
            lblCaption.Name = "lblCaption";

            resources.ApplyResources(pbIcon, "pbIcon");
            pbIcon.Name = "pbIcon";
            pbIcon.TabStop = false;

            pnlFooter.Controls.Add(btnOK);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(lblFootDivider);
            resources.ApplyResources(pnlFooter, "pnlFooter");
            pnlFooter.Name = "pnlFooter";

            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;

            resources.ApplyResources(lblFootDivider, "lblFootDivider");
            lblFootDivider.Name = "lblFootDivider";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tcSettings);
            Controls.Add(pnlHeader);
            Controls.Add(pnlFooter);
            Name = "OrderExportPlanSettingsDialog";
            Load += CashCommandExportPlanSettingsDialog_Load;
            pnlHeader.ResumeLayout(false);
            ((ISupportInitialize)pbIcon).EndInit();
            pnlFooter.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
