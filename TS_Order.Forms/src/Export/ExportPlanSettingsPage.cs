/*
 * Edits an export plan's output file and CSV separators on a settings tab. Setting Plan copies the
 * plan's PlanSettings into the text boxes and the check box. EndPageEdit writes the edited values
 * back into that same settings object, so Plan must be set before EndPageEdit changes anything.
 * The browse button only fills the path box and writes nothing to the plan.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Dispo.Forms;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.Export
{
    /// <summary>
    /// Settings tab for an export plan: the CSV file it writes (the path may hold the field
    /// [DateTime.date]) and how its rows, columns and values are parted, taken over into the plan's
    /// PlanSettings when the page's edits end.
    /// </summary>
    public class ExportPlanSettingsPage : UserControl, IPlanSettingsPage
    {
        /// <summary>
        /// Null while no plan is set or the given plan is not an order export plan; Plan's setter
        /// and EndPageEdit then leave the controls and settings untouched.
        /// </summary>
        private ts_DataOrderExportPlan m_plan;

        private IContainer components;
        private Label lblOutputPath;
        private TextBox txtOutputPath;
        private Button btnOutputPath;
        private Label lblColumnSeparator;
        private TextBox txtColumnSeparator;
        private Label lblValueDelimiter;
        private TextBox txtValueDelimiter;
        private Label lblRowSeparator;
        private TextBox txtRowSeparator;
        private CheckBox chkAlwaysDelimit;

        public ExportPlanSettingsPage()
        {
            InitializeComponent();
        }

        public ts_DataPlan Plan
        {
            get { return m_plan; }
            set
            {
                // Any other plan type becomes null here, and the boxes keep whatever text they had
                // before.
                m_plan = value as ts_DataOrderExportPlan;
                if (m_plan != null)
                {
                    OrderExportPlanSettings settings = m_plan.PlanSettings;
                    txtOutputPath.Text = settings.OutputPath;
                    txtColumnSeparator.Text = settings.ColumnSeparator;
                    txtValueDelimiter.Text = settings.ValueDelimiter;
                    txtRowSeparator.Text = settings.RowSeparator;
                    chkAlwaysDelimit.Checked = settings.AlwaysDelimit;
                }
            }
        }

        public string Caption { get { return Resources.ExportPlanSettingsPage_Caption; } }

        /// <summary>
        /// Places this page after the general page, whose Sort is 100.
        /// </summary>
        public int Sort { get { return 150; } }

        public string NameIdentifier { get { return "ExportPlanSettingsPage"; } }

        public bool IsVisible(ts_DataActivityBasedPlanBase plan)
        {
            return true;
        }

        /// <summary>A page never shown has no plan and leaves it as it is.</summary>
        public bool EndPageEdit()
        {
            if (m_plan != null)
            {
                OrderExportPlanSettings settings = m_plan.PlanSettings;
                // Texts are stored exactly as typed, with no check, so an empty separator box
                // stores an empty string.
                settings.OutputPath = txtOutputPath.Text;
                settings.ColumnSeparator = txtColumnSeparator.Text;
                settings.ValueDelimiter = txtValueDelimiter.Text;
                settings.RowSeparator = txtRowSeparator.Text;
                settings.AlwaysDelimit = chkAlwaysDelimit.Checked;
            }
            // Always true: nothing on this page stops the edit from ending.
            return true;
        }

        private void btnOutputPath_Click(object sender, EventArgs e)
        {
            // OverwritePrompt is off because the file is only chosen here, not written; the
            // current path is the dialog's starting file name.
            using (var dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = txtOutputPath.Text, OverwritePrompt = false })
            {
                // On cancel the path box keeps its text.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtOutputPath.Text = dialog.FileName;
                }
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

        /// <summary>
        /// The texts, sizes and positions of the controls come from the page's resources, looked up
        /// by each control's name.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ExportPlanSettingsPage));
            lblOutputPath = new Label();
            txtOutputPath = new TextBox();
            btnOutputPath = new Button();
            lblColumnSeparator = new Label();
            txtColumnSeparator = new TextBox();
            lblValueDelimiter = new Label();
            txtValueDelimiter = new TextBox();
            lblRowSeparator = new Label();
            txtRowSeparator = new TextBox();
            chkAlwaysDelimit = new CheckBox();
            SuspendLayout();

            resources.ApplyResources(lblOutputPath, "lblOutputPath");
            lblOutputPath.Name = "lblOutputPath";

            resources.ApplyResources(txtOutputPath, "txtOutputPath");
            txtOutputPath.Name = "txtOutputPath";

            resources.ApplyResources(btnOutputPath, "btnOutputPath");
            btnOutputPath.Name = "btnOutputPath";
            btnOutputPath.UseVisualStyleBackColor = true;
            btnOutputPath.Click += btnOutputPath_Click;

            resources.ApplyResources(lblColumnSeparator, "lblColumnSeparator");
            lblColumnSeparator.Name = "lblColumnSeparator";

            resources.ApplyResources(txtColumnSeparator, "txtColumnSeparator");
            txtColumnSeparator.Name = "txtColumnSeparator";

            resources.ApplyResources(lblValueDelimiter, "lblValueDelimiter");
            lblValueDelimiter.Name = "lblValueDelimiter";

            resources.ApplyResources(txtValueDelimiter, "txtValueDelimiter");
            txtValueDelimiter.Name = "txtValueDelimiter";

            resources.ApplyResources(lblRowSeparator, "lblRowSeparator");
            lblRowSeparator.Name = "lblRowSeparator";

            resources.ApplyResources(txtRowSeparator, "txtRowSeparator");
            txtRowSeparator.Name = "txtRowSeparator";

            resources.ApplyResources(chkAlwaysDelimit, "chkAlwaysDelimit");
            chkAlwaysDelimit.Name = "chkAlwaysDelimit";
            chkAlwaysDelimit.UseVisualStyleBackColor = true;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(chkAlwaysDelimit);
            Controls.Add(txtRowSeparator);
            Controls.Add(lblRowSeparator);
            Controls.Add(txtValueDelimiter);
            Controls.Add(lblValueDelimiter);
            Controls.Add(txtColumnSeparator);
            Controls.Add(lblColumnSeparator);
            Controls.Add(btnOutputPath);
            Controls.Add(txtOutputPath);
            Controls.Add(lblOutputPath);
            Name = "ExportPlanSettingsPage";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
