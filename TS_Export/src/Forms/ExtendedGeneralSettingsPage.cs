/*
 * Lets the user edit one export setting: the export folder, activity and cast periods, export
 * format, whether cast data is exported, and zipping with a zip name. The constructor builds the
 * controls and binds them by property name to bsSetting. At run time it also fills both period
 * pickers from the cached SPRZ data. Assigning Setting loads the format list from the exporter
 * that the setting's ExportClass names, then adds the setting to bsSetting so the bindings read
 * and write it. Closing and saving both call EndEdit so that pending edits reach the setting
 * first.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using System.Linq;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Export.Properties;

namespace Jalbeno.Export.Forms
{
    /// <summary>
    /// Settings page that edits one ts_DataPlanExport through bsSetting. Unlike
    /// ctrlGeneralSettings, it lets the user switch cast export on and off.
    /// </summary>
    [ToolboxItem(false)]
    public class ExtendedGeneralSettingsPage : UserControl, IExportSettingsPage
    {
        /// <summary>
        /// The setting being edited. It is null until Setting is assigned, and it is compared with
        /// == to skip repeated assignments.
        /// </summary>
        private ts_DataPlanExport m_setting;

        public ExtendedGeneralSettingsPage()
        {
            // InitializeComponent must run first, because the bindings below attach to the
            // controls and the bsSetting it creates.
            InitializeComponent();

            InitializeBinding();

            // The bindings are set up even in the designer. The period cache is read only at run
            // time.
            if (DesignUtilities.InDesignMode)
                return;

            InitializePeriods();
        }

        private void InitializePeriods()
        {
            // Both period pickers share one list of periods taken from the cached SPRZ data.
            var periods = ts_evt.BasicCache.GetData_C<Jalbeno.DataClasses.Dispo.ts_DataSpielzeit_C>(ts_BasicData.SPRZ).Select(s => s.Period).ToList();

            ppActivityPeriod.Periods = periods;
            ppCastPeriod.Periods = periods;
        }
        private void InitializeBinding()
        {
            // A type as data source lets the bindings below resolve property names before any
            // instance exists. Setting adds the instance later.
            this.bsSetting.DataSource = typeof(ts_DataPlanExport);

            this.txtExportPath.DataBindings.Add("Text", bsSetting, "ExportPfad");
            // The value is written back as soon as the picker changes, not only when the control
            // is validated.
            this.ppActivityPeriod.DataBindings.Add("Value", bsSetting, "ExportPeriod", false, DataSourceUpdateMode.OnPropertyChanged);
            this.ppCastPeriod.DataBindings.Add("Value", bsSetting, "CastExportPeriod", false, DataSourceUpdateMode.OnPropertyChanged);
            // SelectedValue is matched against the ID ValueMember of the formats that Setting
            // loads.
            this.cboExportFormat.DataBindings.Add("SelectedValue", bsSetting, "ExportFormat");

            // The cast period controls are enabled only while cast export is checked.
            this.lblCastPeriod.Bind(l => l.Enabled, this.chkExportCast, c => c.Checked);
            this.ppCastPeriod.Bind(pp => pp.Enabled as object, this.chkExportCast, c => c.Checked);

            // The check box follows ExportCastData, so once a setting is added, the cast controls
            // start enabled or disabled to match it.
            this.chkExportCast.Bind(c => c.Checked, this.bsSetting, (ts_DataPlanExport e) => e.ExportCastData);

            // The zip name is editable only while zipping is checked.
            this.lblZipFileName.DataBindings.Add("Enabled", this.chkZipFiles, "Checked");
            this.txtZipFileName.DataBindings.Add("Enabled", this.chkZipFiles, "Checked");
        }


        public ts_DataPlanExport Setting
        {
            get { return m_setting; }
            set
            {
                // Assigning the same instance again keeps the current bindings and format list.
                if (m_setting == value)
                    return;

                if (m_setting != null)
                {
                    // Removing the old item stops the bindings from writing into the previous
                    // setting. Dropping the combo box's DataSource removes that exporter's
                    // formats.
                    bsSetting.Clear();
                    cboExportFormat.DataSource = null;
                }

                m_setting = value;

                // A null setting leaves the page with no bound item and no formats.
                if (m_setting != null)
                {
                    IExportManager exporter = Dependency.Resolve<IExportManager>();
                    // The exporter for this setting's ExportClass decides which formats the combo
                    // box offers, so two settings with different classes show different lists.
                    IActivityExport moduleExporter = exporter.GetActivityExport(m_setting.ExportClass);

                    // The format list must be in place before the setting is added, so the
                    // SelectedValue binding can match ExportFormat against an item ID.
                    cboExportFormat.DataSource = moduleExporter.SupportedExportFormats;
                    cboExportFormat.DisplayMember = "Description";
                    cboExportFormat.ValueMember = "ID";

                    bsSetting.Add(m_setting);
                    // Mono binds a member path (ZipSettings.ZipFiles) to the item the binding source holds
                    // when the binding is made, so the ZIP fields are bound once the setting is added.
                    this.chkZipFiles.DataBindings.Add("Checked", this.bsSetting, "ZipSettings.ZipFiles");
                    this.txtZipFileName.DataBindings.Add("Text", this.bsSetting, "ZipSettings.ZipName");
                }
            }
        }

        public string Caption
        {
            get { return Resources.ExtendedGeneralSettingsPage_Caption; }
        }

        public UserControl PageControl
        {
            get { return this; }
        }

        /// <summary>
        /// This commits edits still pending in bound controls, such as text not yet validated, to
        /// the setting.
        /// </summary>
        public void OnBeforeClosing(CancelEventArgs args)
        {
            // Closing is never cancelled here, because args is not used.
            bsSetting.EndEdit();
        }

        public void OnBeforeSaving()
        {
            // Saving commits pending values the same way as closing, so the saved setting holds
            // what is on screen.
            bsSetting.EndEdit();
        }

        public void RequestRefresh()
        { }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// base.Dispose releases the child controls added in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates each control, takes its layout and text from this type's resources, and adds it
        /// to the page. bsSetting and the folder box's properties sit between BeginInit and EndInit
        /// so their settings apply together. Both period pickers allow a null period.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendedGeneralSettingsPage));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.lblDirectory = new System.Windows.Forms.Label();
            this.lblActivityPeriod = new System.Windows.Forms.Label();
            this.bsSetting = new System.Windows.Forms.BindingSource();
            this.ppActivityPeriod = new Jalbeno.Framework.Forms.Controls.PeriodPicker();
            this.lblFormat = new System.Windows.Forms.Label();
            this.cboExportFormat = new System.Windows.Forms.ComboBox();
            this.ppCastPeriod = new Jalbeno.Framework.Forms.Controls.PeriodPicker();
            this.lblCastPeriod = new System.Windows.Forms.Label();
            this.chkExportCast = new System.Windows.Forms.CheckBox();
            this.txtExportPath = new Jalbeno.Framework.Forms.FolderTextBox();
            this.txtZipFileName = new System.Windows.Forms.TextBox();
            this.lblZipFileName = new System.Windows.Forms.Label();
            this.chkZipFiles = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.bsSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExportPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDirectory
            // 
            resources.ApplyResources(this.lblDirectory, "lblDirectory");
            this.lblDirectory.Name = "lblDirectory";
            // 
            // lblActivityPeriod
            // 
            resources.ApplyResources(this.lblActivityPeriod, "lblActivityPeriod");
            this.lblActivityPeriod.Name = "lblActivityPeriod";
            // 
            // ppActivityPeriod
            // 
            this.ppActivityPeriod.AllowNull = true;
            this.ppActivityPeriod.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ppActivityPeriod, "ppActivityPeriod");
            this.ppActivityPeriod.Name = "ppActivityPeriod";
            this.ppActivityPeriod.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.ppActivityPeriod.Periods = null;
            // 
            // lblFormat
            // 
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // cboExportFormat
            // 
            this.cboExportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExportFormat.FormattingEnabled = true;
            resources.ApplyResources(this.cboExportFormat, "cboExportFormat");
            this.cboExportFormat.Name = "cboExportFormat";
            // 
            // ppCastPeriod
            // 
            this.ppCastPeriod.AllowNull = true;
            this.ppCastPeriod.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ppCastPeriod, "ppCastPeriod");
            this.ppCastPeriod.Name = "ppCastPeriod";
            this.ppCastPeriod.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.ppCastPeriod.Periods = null;
            // 
            // lblCastPeriod
            // 
            resources.ApplyResources(this.lblCastPeriod, "lblCastPeriod");
            this.lblCastPeriod.Name = "lblCastPeriod";
            // 
            // chkExportCast
            // 
            resources.ApplyResources(this.chkExportCast, "chkExportCast");
            this.chkExportCast.Name = "chkExportCast";
            this.chkExportCast.UseVisualStyleBackColor = true;
            // 
            // txtExportPath
            // 
            resources.ApplyResources(this.txtExportPath, "txtExportPath");
            this.txtExportPath.Name = "txtExportPath";
            this.txtExportPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("txtExportPath.Properties.Buttons"))), resources.GetString("txtExportPath.Properties.Buttons1"), ((int)(resources.GetObject("txtExportPath.Properties.Buttons2"))), ((bool)(resources.GetObject("txtExportPath.Properties.Buttons3"))), ((bool)(resources.GetObject("txtExportPath.Properties.Buttons4"))), ((bool)(resources.GetObject("txtExportPath.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("txtExportPath.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("txtExportPath.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("txtExportPath.Properties.Buttons8"), resources.GetObject("txtExportPath.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("txtExportPath.Properties.Buttons10"))), ((bool)(resources.GetObject("txtExportPath.Properties.Buttons11"))))});
            // 
            // txtZipFileName
            // 
            resources.ApplyResources(this.txtZipFileName, "txtZipFileName");
            this.txtZipFileName.Name = "txtZipFileName";
            // 
            // lblZipFileName
            // 
            resources.ApplyResources(this.lblZipFileName, "lblZipFileName");
            this.lblZipFileName.Name = "lblZipFileName";
            // 
            // chkZipFiles
            // 
            resources.ApplyResources(this.chkZipFiles, "chkZipFiles");
            this.chkZipFiles.Name = "chkZipFiles";
            this.chkZipFiles.UseVisualStyleBackColor = true;
            // 
            // ExtendedGeneralSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtZipFileName);
            this.Controls.Add(this.lblZipFileName);
            this.Controls.Add(this.chkZipFiles);
            this.Controls.Add(this.txtExportPath);
            this.Controls.Add(this.chkExportCast);
            this.Controls.Add(this.ppCastPeriod);
            this.Controls.Add(this.lblCastPeriod);
            this.Controls.Add(this.cboExportFormat);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.ppActivityPeriod);
            this.Controls.Add(this.lblActivityPeriod);
            this.Controls.Add(this.lblDirectory);
            this.MinimumSize = new System.Drawing.Size(355, 218);
            this.Name = "ExtendedGeneralSettingsPage";
            ((System.ComponentModel.ISupportInitialize)(this.bsSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExportPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDirectory;
        private System.Windows.Forms.Label lblActivityPeriod;
        /// <summary>
        /// Holds the one setting being edited. All bindings to setting properties go through it.
        /// </summary>
        private System.Windows.Forms.BindingSource bsSetting;
        private Jalbeno.Framework.Forms.Controls.PeriodPicker ppActivityPeriod;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.ComboBox cboExportFormat;
        private Jalbeno.Framework.Forms.Controls.PeriodPicker ppCastPeriod;
        private System.Windows.Forms.Label lblCastPeriod;
        private System.Windows.Forms.CheckBox chkExportCast;
        private Jalbeno.Framework.Forms.FolderTextBox txtExportPath;
        private System.Windows.Forms.TextBox txtZipFileName;
        private System.Windows.Forms.Label lblZipFileName;
        private System.Windows.Forms.CheckBox chkZipFiles;
    }
}
