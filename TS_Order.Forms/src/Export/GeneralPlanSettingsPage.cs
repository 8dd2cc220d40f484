/*
 * Edits an export plan's name and remark on a settings tab: setting Plan fills the two boxes from
 * the plan, and EndPageEdit writes them back to Bezeichnung and Bemerkung.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Dispo.Forms;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.Export
{
    /// <summary>
    /// Settings tab for an export plan: its name and remark, taken over into the plan when the page's
    /// edits end.
    /// </summary>
    public class GeneralPlanSettingsPage : UserControl, IPlanSettingsPage
    {
        /// <summary>
        /// Null until an order export plan is set; while null, EndPageEdit writes nothing.
        /// </summary>
        private ts_DataOrderExportPlan m_plan;

        private IContainer components;
        private Label lblName;
        private TextBox txtName;
        private Label lblRemark;
        private TextBox txtRemark;

        public GeneralPlanSettingsPage()
        {
            InitializeComponent();
        }

        public ts_DataPlan Plan
        {
            get { return m_plan; }
            set
            {
                // Only order export plans are taken; any other plan leaves m_plan null, and the
                // boxes keep their earlier text.
                m_plan = value as ts_DataOrderExportPlan;
                if (m_plan != null)
                {
                    txtName.Text = m_plan.Bezeichnung;
                    txtRemark.Text = m_plan.Bemerkung;
                }
            }
        }

        public string Caption { get { return Resources.GeneralPlanSettingsPage_Caption; } }

        /// <summary>
        /// 100 puts this page before the export settings page, whose Sort is 150.
        /// </summary>
        public int Sort { get { return 100; } }

        public string NameIdentifier { get { return "GeneralPlanSettingsPage"; } }

        public bool IsVisible(ts_DataActivityBasedPlanBase plan)
        {
            return true;
        }

        /// <summary>A page never shown has no plan and leaves it as it is.</summary>
        public bool EndPageEdit()
        {
            if (m_plan != null)
            {
                // Texts are stored as typed, so an empty name box gives the plan an empty name.
                m_plan.Bezeichnung = txtName.Text;
                m_plan.Bemerkung = txtRemark.Text;
            }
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
            var resources = new ComponentResourceManager(typeof(GeneralPlanSettingsPage));
            lblName = new Label();
            txtName = new TextBox();
            lblRemark = new Label();
            txtRemark = new TextBox();
            SuspendLayout();

            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";

            resources.ApplyResources(txtName, "txtName");
            txtName.Name = "txtName";

            resources.ApplyResources(lblRemark, "lblRemark");
            lblRemark.Name = "lblRemark";

            resources.ApplyResources(txtRemark, "txtRemark");
            txtRemark.Name = "txtRemark";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(txtRemark);
            Controls.Add(lblRemark);
            Controls.Add(txtName);
            Controls.Add(lblName);
            Name = "GeneralPlanSettingsPage";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
