/*
 * Edits and stores the settings for automatic contact import: a grid that maps column names in an
 * import file to system import fields, a source folder, an action to run after import, and
 * defaults for new contacts. The constructor resolves the message and file services, builds
 * lookups of the import fields and sets up the lookup editors. The Load handler then adds the grid
 * columns and loads the stored settings into the controls through UpdateControls. Every read back
 * goes through CreateSettings, which builds a ContactDataImportSettings from m_fieldMappings and
 * the control values. Those settings are verified before saving on close, exporting to a file or
 * running an import. m_fieldMappings is the state the grid and CreateSettings share, so any code
 * that replaces it must rebind the grid too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Jalbeno.Contact.Forms.Properties;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Import;

namespace Jalbeno.Contact.Forms.Import
{
    /// <summary>
    /// Dialog that edits the automatic contact import settings. Settings are loaded from storage on
    /// Load and saved again on every close.
    /// </summary>
    public class ContactImportConfigurationDialog : Form
    {
        /// <summary>
        /// Column names read from sample files by ImportFieldNames, sorted and without duplicates.
        /// It starts empty, so the file field lookup offers nothing until a file has been read.
        /// </summary>
        private List<string> m_fileFields = new List<string>();
        /// <summary>
        /// Import fields keyed by ImportFieldId. This is the DataMap of the grid's FieldId column,
        /// so its keys are the ids a mapping row can hold.
        /// </summary>
        private readonly Dictionary<string, IImportField<ts_DataPersonal>> m_fieldsLookup;
        /// <summary>
        /// Only the fields that also implement IIdentityField, keyed by FieldId rather than
        /// ImportFieldId. SetIsIdentity checks a row's FieldId against these keys.
        /// </summary>
        private readonly Dictionary<string, IIdentityField<ts_DataPersonal>> m_identityFieldsLookup;
        /// <summary>
        /// All import fields for ts_DataPersonal, sorted by ImportFieldId. Both lookups are built
        /// from this list.
        /// </summary>
        private readonly List<IImportField<ts_DataPersonal>> m_fields;
        /// <summary>
        /// The mapping rows the grid edits. UpdateControls replaces the list, and each settings
        /// object CreateSettings builds holds this same list rather than a copy.
        /// </summary>
        private List<FieldMapping> m_fieldMappings;
        private readonly IMessageService m_messageService;
        private readonly IFileService m_fileService;

        private IContainer components;
        private Jalbeno.Core.Forms.ctrlDataClassGrid ctrlDataClassGrid;
        private Button btnImportFieldNames;
        private Label lblMappings;
        private Label lblSourceFolder;
        private DevExpress.XtraEditors.ButtonEdit txtSourceFolder;
        private Label label2;
        private DevExpress.XtraEditors.LookUpEdit cboAfterImportActions;
        private DevExpress.XtraEditors.ButtonEdit txtTargetFolder;
        private Label lblMoveFileTargetFolder;
        private ToolStrip maintoolStrip;
        private ToolStripDropDownButton tsddbSettings;
        private ToolStripMenuItem tsmiImportSettings;
        private ToolStripMenuItem tsmiExportSettings;
        private ToolStripButton tsbtnImportData;
        private ToolStripSeparator toolStripSeparator1;
        private CheckBox chkCreateNewContacts;
        private Label lblOwner;
        private DevExpress.XtraEditors.LookUpEdit cboDefaultOwner;
        private Label lblDefaultContactCategory;
        private DevExpress.XtraEditors.LookUpEdit cboDefaultContactCategory;

        public ContactImportConfigurationDialog()
        {
            InitializeComponent();

            // These are used for the warning and error prompts and for the open and save file
            // dialogs.
            m_messageService = Dependency.Resolve<IMessageService>();
            m_fileService = Dependency.Resolve<IFileService>();

            tsmiExportSettings.Image = ImageResources.ExportToFile;
            tsddbSettings.Image = ImageResources.Preferences;

            // ToDictionary throws on a duplicate key. Two import fields with the same
            // ImportFieldId, or two identity fields with the same FieldId, make the dialog fail to
            // construct.
            m_fields = ImportUtility.LookupImportFields<ts_DataPersonal>().OrderBy(f => f.ImportFieldId).ToList();
            m_fieldsLookup = m_fields.ToDictionary(f => f.ImportFieldId);
            m_identityFieldsLookup = m_fields.OfType<IIdentityField<ts_DataPersonal>>().ToDictionary(f => f.FieldId);
            m_fieldMappings = new List<FieldMapping>();
            
            // EditValue takes each item's Key. That is the value the casts to FileAction elsewhere
            // read.
            cboAfterImportActions.Properties.ValueMember = "Key";
            cboAfterImportActions.Properties.DisplayMember = "Value";
            cboAfterImportActions.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
            cboAfterImportActions.Properties.ShowHeader = false;
            // EditValue must never be null, because CreateSettings and the EditValueChanged
            // handler unbox it straight to FileAction.
            cboAfterImportActions.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            var afterImportActions = ts_Tools.EnumToList<FileAction>();
            cboAfterImportActions.Properties.DataSource = afterImportActions;
            // One row per enum member, so every action shows without scrolling.
            cboAfterImportActions.Properties.DropDownRows = afterImportActions.Count;
            // This gives the lookup a valid FileAction before any settings are loaded, for the
            // same unboxing reason.
            cboAfterImportActions.EditValue = FileAction.Nothing;

            // The owner lookup stores the group's Value and shows its Name. A null value is
            // allowed and means no default owner, which CreateSettings passes on as a null
            // OwnerId.
            cboDefaultOwner.Properties.ValueMember = "Value";
            cboDefaultOwner.Properties.DisplayMember = "Name";
            cboDefaultOwner.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            cboDefaultOwner.Properties.ShowHeader = false;
            cboDefaultOwner.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            // The choices come from the cached group data as it is when the dialog is built.
            cboDefaultOwner.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group);
            cboDefaultOwner.Properties.NullValuePrompt = Resources.ContactImportConfigurationDialog_PleaseSelectPrompt;
            cboDefaultOwner.Properties.NullValuePromptShowForEmptyValue = false;
            cboDefaultOwner.Properties.NullText = string.Empty;

            // This is set up the same way as the owner lookup, with contact categories as the
            // data. A null value here means no default category.
            cboDefaultContactCategory.Properties.ValueMember = "Value";
            cboDefaultContactCategory.Properties.DisplayMember = "Name";
            cboDefaultContactCategory.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            cboDefaultContactCategory.Properties.ShowHeader = false;
            cboDefaultContactCategory.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cboDefaultContactCategory.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.Contact_Category);
            cboDefaultContactCategory.Properties.NullValuePrompt = Resources.ContactImportConfigurationDialog_PleaseSelectPrompt;
            cboDefaultContactCategory.Properties.NullValuePromptShowForEmptyValue = false;
            cboDefaultContactCategory.Properties.NullText = string.Empty;

            // Both default lookups are usable only while new contacts are created.
            cboDefaultOwner.DataBindings.Add("Enabled", chkCreateNewContacts, "Checked");
            cboDefaultContactCategory.DataBindings.Add("Enabled", chkCreateNewContacts, "Checked");
            chkCreateNewContacts.CheckedChanged += (sender, args) =>
                                                   {
                                                       // Clearing the values on uncheck means re-checking
                                                       // starts from empty lookups rather than stale
                                                       // choices.
                                                       if (!chkCreateNewContacts.Checked)
                                                       {
                                                           cboDefaultOwner.EditValue = null;
                                                           cboDefaultContactCategory.EditValue = null;
                                                       }
                                                   };
        }

        /// <summary>
        /// The columns are added here rather than in the constructor. Their order sets the grid's
        /// column order: file field, system field, empty values, identity.
        /// </summary>
        private void ContactImportConfiguration_Load(object sender, EventArgs e)
        {
            // The grid edits this list in place, so rows added, changed or deleted here are what
            // CreateSettings picks up.
            ctrlDataClassGrid.DataSource = m_fieldMappings;
            ctrlDataClassGrid.AllowAddNew = true;
            ctrlDataClassGrid.AllowDelete = true;
            ctrlDataClassGrid.AllowEditing = true;
            ctrlDataClassGrid.EnableDefaultCancelDialog = true;
            ctrlDataClassGrid.EnableSmartSave = true;
            // Hooking AddingNew lets the dialog supply the object for each new row instead of the
            // grid creating one.
            ctrlDataClassGrid.AddingNew += ctrlDataClassGrid_AddingNew;

            // The lookup gets the GetFieldNames method, not the list, so it asks for the names
            // each time it needs them. AutoComplete lets a name that was read from a file be
            // completed as it is typed.
            ctrlDataClassGrid.Columns.Add(new GridColumn(
                "FieldNameInFile",
                Resources.ContactImportConfigurationDialog_ColumnFieldNameInFile_Caption,
                typeof (string),
                200)
                {
                    LookupConfigurationData = new GridColumnLookupConfiguration
                        {
                            AllowNull = false,
                            AutoComplete = true,
                            DynamicDataSource = GetFieldNames,
                            MultiColumn = false
                        }
                });
            // The system field column holds an ImportFieldId string. Its DataMap ties the column
            // to the fields in m_fieldsLookup.
            ctrlDataClassGrid.Columns.Add(new GridColumn(
                "FieldId",
                Resources.ContactImportConfigurationDialog_ColumnSystemFieldId_Caption,
                typeof (string),
                200)
                {
                    DataMap = m_fieldsLookup
                });
            // This is bound to FieldMapping.ImportEmptyValues. New rows start with it ticked (see
            // ctrlDataClassGrid_AddingNew).
            ctrlDataClassGrid.Columns.Add(new GridColumn(
                "ImportEmptyValues",
                Resources.ContactImportConfigurationDialog_ColumnImportEmptyValues_Caption,
                typeof(bool)));
            // This column is unbound and is read and written only through GetIsIdentity and
            // SetIsIdentity, which enforce the identity rule.
            ctrlDataClassGrid.Columns.Add(new UnboundGridColumn(
                "#IsIdentity#",
                Resources.ContactImportConfigurationDialog_ColumnIsIdentity_Caption,
                typeof (bool),
                GetIsIdentity,
                SetIsIdentity));

            // This runs after the columns exist because UpdateControls rebinds the grid. If
            // nothing is stored, the constructor defaults stay: an empty mapping list and
            // FileAction.Nothing.
            LoadSettings();
        }

        /// <summary>
        /// LoadSettings is called only from Load. Stored settings go straight to UpdateControls
        /// without Verify, so invalid stored settings are shown without a warning.
        /// </summary>
        private void LoadSettings()
        {
            var settings = ImportUtility.LoadAutoImportSettings();
            if (settings != null)
            {
                UpdateControls(settings);
            }
        }

        /// <summary>
        /// Returns whether the dialog may close. Only settings that pass Verify reach storage.
        /// </summary>
        private bool SaveSettings()
        {
            var settings = CreateSettings();
            // Item1 is the pass flag and Item2 is the message shown to the user.
            Tuple<bool, string> verifyResult = settings.Verify();
            if (!verifyResult.Item1)
            {
                MessageServiceResult result =
                    m_messageService.AskYesNoWarning(string.Format(
                        Resources.ContactImportConfigurationDialog_SaveSettingsVerificationFailed,
                        verifyResult.Item2));
                // Only No lets the close go ahead. Any other answer keeps the dialog open so the
                // user can correct the settings, and nothing is saved in either case.
                return result == MessageServiceResult.No;
            }
            // The settings written here are the ones just verified. Because they hold
            // m_fieldMappings by reference, they match exactly what the grid shows.
            ImportUtility.SaveAutoImportSettings(settings);
            return true;
        }

        /// <summary>
        /// This returns the field, not a captured list. Because ImportFieldNames replaces
        /// m_fileFields, the grid lookup always sees the latest names.
        /// </summary>
        private object GetFieldNames(object arg)
        {
            return m_fileFields;
        }

        /// <summary>
        /// The flag is returned as stored, with no lookup check. Only writes are filtered, in
        /// SetIsIdentity.
        /// </summary>
        private object GetIsIdentity(object data)
        {
            var fieldMapping = (FieldMapping) data;
            return fieldMapping.IsIdentityMapping;
        }

        /// <summary>
        /// The edit is dropped unless the row's FieldId is a key of the identity lookup. A blank
        /// field or a non-identity field can therefore never be ticked as identity.
        /// </summary>
        private void SetIsIdentity(object data, object value)
        {
            var fieldMapping = (FieldMapping) data;
            if (!string.IsNullOrEmpty(fieldMapping.FieldId) && m_identityFieldsLookup.ContainsKey(fieldMapping.FieldId))
            {
                // The unbox expects the grid to pass a bool, since the column is declared
                // typeof(bool).
                fieldMapping.IsIdentityMapping = (bool) value;
            }
        }

        /// <summary>
        /// Supplies the object the grid inserts when the user adds a row.
        /// </summary>
        void ctrlDataClassGrid_AddingNew(object sender, AddingNewEventArgs e)
        {
            // New rows import empty values by default.
            e.NewObject = new FieldMapping {ImportEmptyValues = true};
        }

        private void btnImportFieldNames_Click(object sender, EventArgs e)
        {
            ImportFieldNames();
        }

        /// <summary>
        /// Reads the header names of a file the user picks and merges them into m_fileFields, so
        /// the file field lookup can offer them.
        /// </summary>
        private void ImportFieldNames()
        {
            // This is set inside the Open callback. It stays null if the callback never runs.
            IList<string> fieldNames = null;
            FileOperationResult operationResult = m_fileService.Open(
                fileName =>
                {
                    // The using block closes the file even if ReadFieldNames throws. Errors in the
                    // callback are handled by Open under FileErrorAction.AskYesNoCancel.
                    using (var stream = File.OpenRead(fileName))
                    {
                        fieldNames = ImportUtility.ReadFieldNames(stream);
                    }
                    return;
                },
                FileErrorAction.AskYesNoCancel,
                Resources.ContactImportConfigurationDialog_ImportFileFilter);
            // A cancelled dialog, a failed read or a null result leaves the known names unchanged.
            if (operationResult != FileOperationResult.Sucessful || fieldNames == null)
            {
                return;
            }

            // Names accumulate across files and are never removed. For example, {"City", "Name"}
            // plus {"Name", "Zip"} gives {"City", "Name", "Zip"}.
            m_fileFields =
                m_fileFields.Concat(fieldNames)
                            .Distinct()
                            .OrderBy(f => f)
                            .ToList();
        }

        private void txtSourceFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string directory = SelectDirectory();
            // A cancelled folder dialog returns null, which keeps the current text.
            if (!string.IsNullOrEmpty(directory))
            {
                txtSourceFolder.Text = directory;
            }
        }

        /// <summary>
        /// Returns the chosen path, or null unless the user pressed OK. The dialog is disposed on
        /// both paths.
        /// </summary>
        private string SelectDirectory()
        {
            using (var dlg = new FolderBrowserDialog())
            {
                DialogResult result = dlg.ShowDialog();
                if (result != DialogResult.OK)
                {
                    return null;
                }
                return dlg.SelectedPath;
            }
        }

        /// <summary>
        /// This works like the source folder button, but fills the target folder box used by the
        /// move-file action.
        /// </summary>
        private void txtTargetFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string directory = SelectDirectory();
            if (!string.IsNullOrEmpty(directory))
            {
                txtTargetFolder.Text = directory;
            }
        }

        private void tsmiImportSettings_Click(object sender, EventArgs e)
        {
            ImportSettings();
        }

        /// <summary>
        /// Replaces what the dialog shows with settings read from a user-picked file. Nothing is
        /// saved until the dialog closes.
        /// </summary>
        private void ImportSettings()
        {
            // This stays null if the callback does not run or the file cannot be read into
            // settings. In either case the controls are left unchanged.
            ContactDataImportSettings settings = null;
            FileOperationResult operationResult = m_fileService.Open(
                fileName => { settings = ImportSettingsFromFile(fileName); },
                FileErrorAction.AskYesNoCancel,
                Resources.ContactImportConfigurationDialog_ImportSettingsFileFilter);

            if (operationResult != FileOperationResult.Sucessful || settings == null)
            {
                return;
            }

            // Loaded settings are shown even when invalid, and the user is only warned. Export and
            // import runs, by contrast, refuse invalid settings.
            UpdateControls(settings);

            Tuple<bool, string> verifyResult = settings.Verify();
            if (!verifyResult.Item1)
            {
                m_messageService.ShowWarning(
                    string.Format(Resources.ContactImportConfigurationDialog_VerificationOfSettingsFailed, verifyResult.Item2));
            }
        }

        /// <summary>
        /// Copies the values of a settings object into the controls. It is used both for stored
        /// settings and for settings read from a file.
        /// </summary>
        private void UpdateControls(ContactDataImportSettings settings)
        {
            // ToList makes a fresh list. The grid must be rebound to it on the next line, because
            // CreateSettings reads m_fieldMappings. Without the rebind, grid edits would land in
            // the old list and never reach saved or exported settings.
            m_fieldMappings = settings.Mappings.ToList();
            ctrlDataClassGrid.DataSource = m_fieldMappings;
            txtTargetFolder.Text = settings.MoveFileTargetFolder;
            txtSourceFolder.Text = settings.SourceDirectory;
            // Setting the lookup raises EditValueChanged, so the target folder's visibility
            // follows the loaded action.
            cboAfterImportActions.EditValue = settings.AfterImportAction;
            // The checkbox is set before the two defaults on purpose. If unchecking ran after
            // them, its CheckedChanged handler would clear the owner and category just loaded.
            // With this order, stored ids come back even while both lookups are disabled.
            chkCreateNewContacts.Checked = settings.NewContactSettings.CreateNewContacts;
            cboDefaultOwner.EditValue = settings.NewContactSettings.OwnerId;
            cboDefaultContactCategory.EditValue = settings.NewContactSettings.DefaultContactCategoryId;
        }

        private ContactDataImportSettings ImportSettingsFromFile(string fileName)
        {
            // UTF-8 is used for both reading and writing, so exported files load back unchanged.
            return ts_Serialization.LoadObjectFromFile<ContactDataImportSettings>(fileName, Encoding.UTF8);
        }

        /// <summary>
        /// Saves the current settings to a file the user picks, but only if they pass Verify.
        /// Invalid settings get a warning and no file dialog.
        /// </summary>
        private void ExportSettings()
        {
            var settings = CreateSettings();
            Tuple<bool, string> verifyResult = settings.Verify();
            if (!verifyResult.Item1)
            {
                m_messageService.ShowWarning(
                    string.Format(Resources.ContactImportConfigurationDialog_VerificationOfSettingsFailed, verifyResult.Item2));
                return;
            }
            // The lambda captures the settings verified above, so later edits in the dialog do not
            // change what is written.
            m_fileService.SaveAs(
                null,
                fileName => ExportSettingsToFile(settings, fileName),
                FileErrorAction.AskYesNoCancel,
                Resources.ContactImportConfigurationDialog_ImportSettingsFileFilter,
                true);
        }

        private void ExportSettingsToFile(ContactDataImportSettings settings, string fileName)
        {
            ts_Serialization.SaveObjectToFile(settings, fileName, Encoding.UTF8);
        }

        /// <summary>
        /// Builds a settings object from the current dialog state. It is called fresh before each
        /// save, export and import, so it always reflects the latest edits.
        /// </summary>
        private ContactDataImportSettings CreateSettings()
        {
            // NewContactSettings = { ... } sets properties on the instance the getter returns and
            // does not create a new one, so that property must not be null. When the checkbox is
            // clear, OwnerId and DefaultContactCategoryId become null whatever the lookups hold.
            // For example, unchecked with owner 5 selected gives OwnerId null.
            return new ContactDataImportSettings
                {
                    Mappings = m_fieldMappings,
                    MoveFileTargetFolder = txtTargetFolder.Text,
                    SourceDirectory = txtSourceFolder.Text,
                    AfterImportAction = (FileAction)cboAfterImportActions.EditValue,
                    NewContactSettings =
                        {
                            CreateNewContacts = chkCreateNewContacts.Checked,
                            OwnerId = chkCreateNewContacts.Checked ? (int?) cboDefaultOwner.EditValue : null,
                            DefaultContactCategoryId =
                                chkCreateNewContacts.Checked ? (int?) cboDefaultContactCategory.EditValue : null
                        }
                };
        }

        private void tsmiExportSettings_Click(object sender, EventArgs e)
        {
            ExportSettings();
        }

        /// <summary>
        /// The target folder is visible only for MoveToTarget. Its text still goes into
        /// CreateSettings when hidden.
        /// </summary>
        private void cboAfterImportActions_EditValueChanged(object sender, EventArgs e)
        {
            // The cast relies on the lookup never holding null, as the constructor sets up.
            var fileAction = (FileAction) cboAfterImportActions.EditValue;
            if (fileAction == FileAction.MoveFile)
            {
                lblMoveFileTargetFolder.Visible = true;
                txtTargetFolder.Visible = true;
            }
            else
            {
                lblMoveFileTargetFolder.Visible = false;
                txtTargetFolder.Visible = false;
            }
        }

        private void tsbtnImportData_Click(object sender, EventArgs e)
        {
            ImportData();
        }

        /// <summary>
        /// Runs an import with the current settings without saving them first, so the stored
        /// settings are unchanged until the dialog closes.
        /// </summary>
        private void ImportData()
        {
            var settings = CreateSettings();
            Tuple<bool, string> verifyResult = settings.Verify();
            if (!verifyResult.Item1)
            {
                m_messageService.ShowWarning(string.Format(
                    Resources.ContactImportConfigurationDialog_VerificationOfSettingsFailed,
                    verifyResult.Item2));
                return;
            }

            try
            {
                // The result dialog with the log appears only if Import returns normally. Any
                // exception is reported as an error, and no log is shown.
                var importer = new ContactDataImporter(settings);
                // This is called directly from the click handler, so the dialog waits until Import
                // returns or throws.
                importer.Import();

                // Log is read only after Import has completed.
                var resultDialog = new ImportResultDialog {Log = importer.Log};
                resultDialog.ShowDialog();
            }
            catch (Exception exception)
            {
                m_messageService.ShowErrorWithDetails(
                    Resources.ContactImportConfigurationDialog_ImportDataFailed,
                    exception);
            }
        }

        /// <summary>
        /// FormClosing runs for every close of the dialog, so each close goes through SaveSettings
        /// and its prompt.
        /// </summary>
        private void ContactImportConfigurationDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Returning false from SaveSettings cancels the close. Valid settings are saved and
            // the form closes. With invalid settings, answering No closes without saving and
            // answering Yes keeps the dialog open.
            e.Cancel = !SaveSettings();
        }

        /// <summary>
        /// Disposes the component container when called from Dispose(), and then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their text, layout and images from the form's
        /// resources. The BeginInit and SuspendLayout calls pair with EndInit and ResumeLayout at
        /// the end, so the property changes take effect as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContactImportConfigurationDialog));
            this.btnImportFieldNames = new Button();
            this.lblMappings = new Label();
            this.lblSourceFolder = new Label();
            this.txtSourceFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.label2 = new Label();
            this.cboAfterImportActions = new DevExpress.XtraEditors.LookUpEdit();
            this.txtTargetFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.lblMoveFileTargetFolder = new Label();
            this.maintoolStrip = new ToolStrip();
            this.tsbtnImportData = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsddbSettings = new ToolStripDropDownButton();
            this.tsmiImportSettings = new ToolStripMenuItem();
            this.tsmiExportSettings = new ToolStripMenuItem();
            this.chkCreateNewContacts = new CheckBox();
            this.lblOwner = new Label();
            this.cboDefaultOwner = new DevExpress.XtraEditors.LookUpEdit();
            this.ctrlDataClassGrid = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.lblDefaultContactCategory = new Label();
            this.cboDefaultContactCategory = new DevExpress.XtraEditors.LookUpEdit();
            ((ISupportInitialize)(this.txtSourceFolder.Properties)).BeginInit();
            ((ISupportInitialize)(this.cboAfterImportActions.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtTargetFolder.Properties)).BeginInit();
            this.maintoolStrip.SuspendLayout();
            ((ISupportInitialize)(this.cboDefaultOwner.Properties)).BeginInit();
            ((ISupportInitialize)(this.ctrlDataClassGrid)).BeginInit();
            ((ISupportInitialize)(this.cboDefaultContactCategory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnImportFieldNames
            // 
            resources.ApplyResources(this.btnImportFieldNames, "btnImportFieldNames");
            this.btnImportFieldNames.Name = "btnImportFieldNames";
            this.btnImportFieldNames.UseVisualStyleBackColor = true;
            this.btnImportFieldNames.Click += new EventHandler(this.btnImportFieldNames_Click);
            // 
            // lblMappings
            // 
            resources.ApplyResources(this.lblMappings, "lblMappings");
            this.lblMappings.Name = "lblMappings";
            // 
            // lblSourceFolder
            // 
            resources.ApplyResources(this.lblSourceFolder, "lblSourceFolder");
            this.lblSourceFolder.Name = "lblSourceFolder";
            // 
            // txtSourceFolder
            // 
            resources.ApplyResources(this.txtSourceFolder, "txtSourceFolder");
            this.txtSourceFolder.Name = "txtSourceFolder";
            this.txtSourceFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtSourceFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSourceFolder_ButtonClick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cboAfterImportActions
            // 
            resources.ApplyResources(this.cboAfterImportActions, "cboAfterImportActions");
            this.cboAfterImportActions.Name = "cboAfterImportActions";
            this.cboAfterImportActions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboAfterImportActions.Properties.Buttons"))))});
            this.cboAfterImportActions.EditValueChanged += new EventHandler(this.cboAfterImportActions_EditValueChanged);
            // 
            // txtTargetFolder
            // 
            resources.ApplyResources(this.txtTargetFolder, "txtTargetFolder");
            this.txtTargetFolder.Name = "txtTargetFolder";
            this.txtTargetFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtTargetFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtTargetFolder_ButtonClick);
            // 
            // lblMoveFileTargetFolder
            // 
            resources.ApplyResources(this.lblMoveFileTargetFolder, "lblMoveFileTargetFolder");
            this.lblMoveFileTargetFolder.Name = "lblMoveFileTargetFolder";
            // 
            // maintoolStrip
            // 
            this.maintoolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.maintoolStrip.Items.AddRange(new ToolStripItem[] {
                this.tsbtnImportData,
                this.toolStripSeparator1,
                this.tsddbSettings});
            resources.ApplyResources(this.maintoolStrip, "maintoolStrip");
            this.maintoolStrip.Name = "maintoolStrip";
            this.maintoolStrip.RenderMode = ToolStripRenderMode.System;
            // 
            // tsbtnImportData
            // 
            this.tsbtnImportData.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnImportData, "tsbtnImportData");
            this.tsbtnImportData.Name = "tsbtnImportData";
            this.tsbtnImportData.Click += new EventHandler(this.tsbtnImportData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsddbSettings
            // 
            this.tsddbSettings.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiImportSettings,
                this.tsmiExportSettings});
            resources.ApplyResources(this.tsddbSettings, "tsddbSettings");
            this.tsddbSettings.Name = "tsddbSettings";
            // 
            // tsmiImportSettings
            // 
            this.tsmiImportSettings.Name = "tsmiImportSettings";
            resources.ApplyResources(this.tsmiImportSettings, "tsmiImportSettings");
            this.tsmiImportSettings.Click += new EventHandler(this.tsmiImportSettings_Click);
            // 
            // tsmiExportSettings
            // 
            this.tsmiExportSettings.Name = "tsmiExportSettings";
            resources.ApplyResources(this.tsmiExportSettings, "tsmiExportSettings");
            this.tsmiExportSettings.Click += new EventHandler(this.tsmiExportSettings_Click);
            // 
            // chkCreateNewContacts
            // 
            resources.ApplyResources(this.chkCreateNewContacts, "chkCreateNewContacts");
            this.chkCreateNewContacts.Name = "chkCreateNewContacts";
            this.chkCreateNewContacts.UseVisualStyleBackColor = true;
            // 
            // lblOwner
            // 
            resources.ApplyResources(this.lblOwner, "lblOwner");
            this.lblOwner.Name = "lblOwner";
            // 
            // cboDefaultOwner
            // 
            resources.ApplyResources(this.cboDefaultOwner, "cboDefaultOwner");
            this.cboDefaultOwner.Name = "cboDefaultOwner";
            this.cboDefaultOwner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit1.Properties.Buttons"))))});
            // 
            // ctrlDataClassGrid
            // 
            this.ctrlDataClassGrid.AllowDelete = true;
            this.ctrlDataClassGrid.AllowFiltering = false;
            this.ctrlDataClassGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            resources.ApplyResources(this.ctrlDataClassGrid, "ctrlDataClassGrid");
            this.ctrlDataClassGrid.EnableCursor = false;
            this.ctrlDataClassGrid.EnableDefaultCancelDialog = false;
            this.ctrlDataClassGrid.EnableSmartSave = false;
            this.ctrlDataClassGrid.HighLightRowAlways = false;
            this.ctrlDataClassGrid.IsMenuVisible = false;
            this.ctrlDataClassGrid.Name = "ctrlDataClassGrid";
            this.ctrlDataClassGrid.PrintOptions = null;
            this.ctrlDataClassGrid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.ctrlDataClassGrid.ShowPrintButton = false;
            // 
            // lblDefaultContactCategory
            // 
            resources.ApplyResources(this.lblDefaultContactCategory, "lblDefaultContactCategory");
            this.lblDefaultContactCategory.Name = "lblDefaultContactCategory";
            // 
            // cboDefaultContactCategory
            // 
            resources.ApplyResources(this.cboDefaultContactCategory, "cboDefaultContactCategory");
            this.cboDefaultContactCategory.Name = "cboDefaultContactCategory";
            this.cboDefaultContactCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit1.Properties.Buttons1"))))});
            // 
            // ContactImportConfigurationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cboDefaultContactCategory);
            this.Controls.Add(this.lblDefaultContactCategory);
            this.Controls.Add(this.cboDefaultOwner);
            this.Controls.Add(this.lblOwner);
            this.Controls.Add(this.chkCreateNewContacts);
            this.Controls.Add(this.lblMoveFileTargetFolder);
            this.Controls.Add(this.txtTargetFolder);
            this.Controls.Add(this.cboAfterImportActions);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSourceFolder);
            this.Controls.Add(this.lblSourceFolder);
            this.Controls.Add(this.ctrlDataClassGrid);
            this.Controls.Add(this.lblMappings);
            this.Controls.Add(this.btnImportFieldNames);
            this.Controls.Add(this.maintoolStrip);
            this.Name = "ContactImportConfigurationDialog";
            this.FormClosing += new FormClosingEventHandler(this.ContactImportConfigurationDialog_FormClosing);
            this.Load += new EventHandler(this.ContactImportConfiguration_Load);
            ((ISupportInitialize)(this.txtSourceFolder.Properties)).EndInit();
            ((ISupportInitialize)(this.cboAfterImportActions.Properties)).EndInit();
            ((ISupportInitialize)(this.txtTargetFolder.Properties)).EndInit();
            this.maintoolStrip.ResumeLayout(false);
            this.maintoolStrip.PerformLayout();
            ((ISupportInitialize)(this.cboDefaultOwner.Properties)).EndInit();
            ((ISupportInitialize)(this.ctrlDataClassGrid)).EndInit();
            ((ISupportInitialize)(this.cboDefaultContactCategory.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
