/*
 * Collects a month period, a set of checked formula selections and the caller-supplied
 * departments, then has the absenteeism manager build a document and hands it to the document
 * output service for saving. The print format settings are read from the user settings when the
 * form loads. They can be edited in a separate dialog, which writes accepted changes back to the
 * user settings. Callers set Period, FormulaSelections and Departments before showing the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Documents;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.EinsatzPlan.Summe;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>
    /// Allows to specify the Print parameters for the absenteeism.
    /// </summary>
    public class PrintAbsenteeismDialog : Form
    {
        private readonly AbsenteeismManager m_absenteeismManager;
        /// <summary>
        /// Resolved only on first use, so building the form does not touch the settings service.
        /// </summary>
        private readonly Lazy<ISettingsService> m_lazySettingsService = new Lazy<ISettingsService>(() => Dependency.Resolve<ISettingsService>());

        /// <summary>
        /// Set in the Load handler from the stored user setting or defaults, and replaced only when
        /// the format dialog returns OK.
        /// </summary>
        private AbsenteeismPrintSettings m_printSettings;

        private IContainer components;
        private Panel pnlHeader;
        private PictureBox pbIcon;
        private Label lblDescription;
        private Label lblCaption;
        private LabelWithDivider lblHeadDivider;
        private Panel pnlFooter;
        private LabelWithDivider lblFootDivider;
        private Button btnCancel;
        private CheckedListBox checkedListBox1;
        private Label label1;
        private MonthPeriodPicker monthPeriodPicker1;
        private Button btnOutputToExcel;
        private Button btnChangeFormatSettings;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="absenteeismManager"></param>
        public PrintAbsenteeismDialog(AbsenteeismManager absenteeismManager)
        {
            InitializeComponent();
            m_absenteeismManager = absenteeismManager;
        }

        /// <summary>
        /// Period for which the absenteeism should be printed,
        /// within a complete month.
        /// </summary>
        public Zeitraum Period
        {
            get { return monthPeriodPicker1.Period; }
            set { monthPeriodPicker1.Period = value; }
        }

        /// <summary>
        /// The formula selections that where selected in the dialog 
        /// and should be printed
        /// </summary>
        public IEnumerable<IFormulaSelection> FormulaSelections
        {
            get
            {
                // Every checked item gets its Checked flag set to true. Unchecked items keep their
                // previous flag. ToList runs this side effect on each read.
                return checkedListBox1.CheckedItems.OfType<IFormulaSelection>()
                       .Select(fs =>
                       {
                           fs.Checked = true;
                           return fs;
                       })
                       .ToList();
            }
            set
            {
                // Items are appended without clearing, so assigning twice lists entries twice.
                // Each item starts checked according to its own Checked flag.
                foreach (var fs in value)
                    checkedListBox1.Items.Add(fs, fs.Checked);
            }
        }

        /// <summary>
        /// The departments of which the absenteeism should be printed
        /// </summary>
        public IList<ts_DataDienstplanArten> Departments { get; set; }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The Escape key reaches here as well, because btnCancel is the form's CancelButton.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOutputToExcel_Click(object sender, EventArgs e)
        {
            var documentService = Dependency.Resolve<IDocumentOutputService>();

            // Period, Departments and the checked selections are read at click time, together with
            // the current format settings.
            var doc = m_absenteeismManager.PrintIt(Period, Departments, FormulaSelections, m_printSettings);

            documentService.SaveDocument(ts_FileTools.FileFormat.Undefined, string.Empty, doc, true, Handle);

            // The form closes with OK once SaveDocument has returned.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnChangeFormatSettings_Click(object sender, EventArgs e)
        {
            var dlg = new AbsenteeismPrintSettingsDialog();

            // Serializing to XML and back gives an independent copy, so cancelling the settings
            // dialog leaves m_printSettings unchanged.
            var formatClone = ts_Serialization.DeserializeFromXmlString<AbsenteeismPrintSettings>(ts_Serialization.SerializeToXmlString(m_printSettings));

            dlg.PrintSettings = formatClone;

            if (DialogResult.OK == dlg.ShowDialog())
            {
                m_printSettings = dlg.PrintSettings;
                
                // The accepted settings are saved for the user, so the next Load starts from them.
                m_lazySettingsService.Value.SetUserSetting(m_printSettings);
            }
        }

        private void PrintAbsenteeismDialog_Load(object sender, EventArgs e)
        {
            // Skips resolving the settings service while the form is shown in the designer.
            if (DesignUtilities.InDesignMode) return;

            // When no stored setting comes back, a default AbsenteeismPrintSettings is used.
            m_printSettings = m_lazySettingsService.Value.GetUserSetting<AbsenteeismPrintSettings>(false) ?? new AbsenteeismPrintSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resources; this method also wires up the
        /// Click and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(PrintAbsenteeismDialog));
            pnlHeader = new Panel();
            lblHeadDivider = new LabelWithDivider();
            lblDescription = new Label();
            lblCaption = new Label();
            pbIcon = new PictureBox();
            pnlFooter = new Panel();
            btnChangeFormatSettings = new Button();
            btnOutputToExcel = new Button();
            btnCancel = new Button();
            lblFootDivider = new LabelWithDivider();
            checkedListBox1 = new CheckedListBox();
            label1 = new Label();
            monthPeriodPicker1 = new MonthPeriodPicker();
            pnlHeader.SuspendLayout();
            ((ISupportInitialize)pbIcon).BeginInit();
            pnlFooter.SuspendLayout();
            SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.White;
            pnlHeader.Controls.Add(lblHeadDivider);
            pnlHeader.Controls.Add(lblDescription);
            pnlHeader.Controls.Add(lblCaption);
            pnlHeader.Controls.Add(pbIcon);
            resources.ApplyResources(pnlHeader, "pnlHeader");
            pnlHeader.Name = "pnlHeader";
            // 
            // lblHeadDivider
            // 
            resources.ApplyResources(lblHeadDivider, "lblHeadDivider");
            lblHeadDivider.Name = "lblHeadDivider";
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            // 
            // lblCaption
            // 
            resources.ApplyResources(lblCaption, "lblCaption");
            lblCaption.Name = "lblCaption";
            // 
            // pbIcon
            // 
            resources.ApplyResources(pbIcon, "pbIcon");
            pbIcon.Name = "pbIcon";
            pbIcon.TabStop = false;
            // 
            // pnlFooter
            // 
            pnlFooter.Controls.Add(btnChangeFormatSettings);
            pnlFooter.Controls.Add(btnOutputToExcel);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(lblFootDivider);
            resources.ApplyResources(pnlFooter, "pnlFooter");
            pnlFooter.Name = "pnlFooter";
            // 
            // btnChangeFormatSettings
            // 
            resources.ApplyResources(btnChangeFormatSettings, "btnChangeFormatSettings");
            btnChangeFormatSettings.Name = "btnChangeFormatSettings";
            btnChangeFormatSettings.UseVisualStyleBackColor = true;
            btnChangeFormatSettings.Click += btnChangeFormatSettings_Click;
            // 
            // btnOutputToExcel
            // 
            resources.ApplyResources(btnOutputToExcel, "btnOutputToExcel");
            btnOutputToExcel.Name = "btnOutputToExcel";
            btnOutputToExcel.UseVisualStyleBackColor = true;
            btnOutputToExcel.Click += btnOutputToExcel_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // lblFootDivider
            // 
            resources.ApplyResources(lblFootDivider, "lblFootDivider");
            lblFootDivider.Name = "lblFootDivider";
            // 
            // checkedListBox1
            // 
            checkedListBox1.FormattingEnabled = true;
            resources.ApplyResources(checkedListBox1, "checkedListBox1");
            checkedListBox1.Name = "checkedListBox1";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // monthPeriodPicker1
            // 
            monthPeriodPicker1.LableAreaWidth = 50;
            resources.ApplyResources(monthPeriodPicker1, "monthPeriodPicker1");
            monthPeriodPicker1.Name = "monthPeriodPicker1";
            // 
            // PrintAbsenteeismDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(monthPeriodPicker1);
            Controls.Add(label1);
            Controls.Add(checkedListBox1);
            Controls.Add(pnlFooter);
            Controls.Add(pnlHeader);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PrintAbsenteeismDialog";
            ShowIcon = false;
            Load += PrintAbsenteeismDialog_Load;
            pnlHeader.ResumeLayout(false);
            ((ISupportInitialize)pbIcon).EndInit();
            pnlFooter.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
