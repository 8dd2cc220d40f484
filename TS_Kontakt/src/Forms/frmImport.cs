/*
 * Builds its controls in code rather than through a designer. Picking a file reads only the column
 * names and fills the mapping grid, one row per column. The import button is enabled after the
 * first successful load. It turns the grid rows into FieldMapping settings, runs the importer on a
 * temporary copy of the file and shows the importer's log. The import field list is looked up once
 * in the constructor and is shared by the grid's choice list, the preselection and the identity
 * check, so all three see the same fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Kontakt.Import;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms
{
    /// <summary>
    /// Imports the persons of a CSV file into the chosen contact category. Each column of the file is
    /// mapped to an import field; the import runs through the <see cref="ContactDataImporter"/>.
    /// </summary>
    [ViewInfo(Name = "Mitarbeiter-/Kontaktdaten importieren", Id = "Jalbeno.Kontakt.Forms.frmImport")]
    public class frmImport : ViewBase
    {
        #region fields

        /// <summary>
        /// the message service used to display exceptions
        /// </summary>
        private readonly IMessageService m_messageService;

        /// <summary>
        /// Import fields for ts_DataPersonal, ordered by display name. This order sets the grid's
        /// drop-down and decides which field wins when a column name matches several.
        /// </summary>
        private readonly List<IImportField<ts_DataPersonal>> m_fields;

        private TextBox txtFile;
        private Button btnFile;
        private ComboBox cboContactCategory;
        private DataGridView dgvMappings;
        private TextBox txtLog;
        private Button btnImport;

        #endregion

        #region constructor / deconstructor

        public frmImport(IMessageService messageService)
        {
            m_messageService = messageService;
            m_fields = ImportUtility.LookupImportFields<ts_DataPersonal>().OrderBy(f => f.DisplayName).ToList();

            txtFile = new TextBox { Name = "txtFile", ReadOnly = true, Left = 112, Top = 8, Width = 296 };
            btnFile = new Button { Name = "btnFile", Text = "...", Left = 416, Top = 7, Width = 32 };
            btnFile.Click += btnFile_Click;

            cboContactCategory = new ComboBox { Name = "cboContactCategory", DropDownStyle = ComboBoxStyle.DropDownList, Left = 112, Top = 36, Width = 296 };
            cboContactCategory.DisplayMember = "Name";
            cboContactCategory.ValueMember = "ContactCategoryID";
            // Contact categories are loaded once, when the view is built.
            cboContactCategory.DataSource = new ts_DataContactCategory_C(ts_evt.aktConnection).ToList();
            // Reset after binding so that no category is preselected; btnImport_Click refuses to
            // run until one is picked.
            cboContactCategory.SelectedIndex = -1;

            dgvMappings = new DataGridView
            {
                Name = "dgvMappings", Left = 8, Top = 64, Width = 440, Height = 200, AllowUserToAddRows = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            dgvMappings.Columns.Add(new DataGridViewTextBoxColumn { Name = "Column", HeaderText = Resources.frmImport_ColumnHeaderText, ReadOnly = true, Width = 200 });
            // The empty entry means the column is not imported.
            var fieldColumn = new DataGridViewComboBoxColumn { Name = "Field", HeaderText = Resources.frmImport_FieldHeaderText, Width = 200, ValueMember = "Key", DisplayMember = "Value" };
            // The cells store the ImportFieldId as their value, which btnImport_Click reads back
            // as a string.
            fieldColumn.DataSource = new[] { new KeyValuePair<string, string>(string.Empty, string.Empty) }
                .Concat(m_fields.Select(f => new KeyValuePair<string, string>(f.ImportFieldId, f.DisplayName))).ToList();
            dgvMappings.Columns.Add(fieldColumn);

            // The importer's log: its file goes with the temporary folder of the import.
            txtLog = new TextBox
            {
                Name = "txtLog", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Left = 8, Top = 272, Width = 440, Height = 92,
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };

            // Stays disabled until LoadFile has read a file's columns.
            btnImport = new Button { Name = "btnImport", Text = Resources.frmImport_ImportButtonText, Left = 8, Top = 372, Width = 120, Enabled = false, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnImport.Click += btnImport_Click;

            Caption = "Mitarbeiter-/Kontaktdaten importieren";
            Size = new System.Drawing.Size(460, 404);
            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = Resources.frmImport_FileLabelText, Left = 8, Top = 11, AutoSize = true }, txtFile, btnFile,
                                  new Label { Text = Resources.frmImport_ContactCategoryLabelText, Left = 8, Top = 39, AutoSize = true }, cboContactCategory, dgvMappings, txtLog, btnImport
                              });
        }

        #endregion

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "CSV|*.csv" })
            {
                // Cancelling the file dialog keeps the current file and mappings.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                try
                {
                    // A file whose columns cannot be read is reported here. LoadFile throws before
                    // it touches the text box or the grid, so the earlier file stays in effect.
                    LoadFile(dialog.FileName);
                }
                catch (Exception ex)
                {
                    m_messageService.ShowError(Resources.frmImport_ImportFileFailedMessage, ex);
                }
            }
        }

        /// <summary>
        /// One grid row per column of the file; a column is preselected when its name equals a
        /// field's display name or id, ignoring case.
        /// </summary>
        private void LoadFile(string fileName)
        {
            IList<string> columns;
            // Only the column names are read, and the stream is closed before the grid changes.
            using (var stream = File.OpenRead(fileName))
            {
                columns = ImportUtility.ReadFieldNames(stream);
            }

            txtFile.Text = fileName;
            // Earlier mappings are dropped, so each load starts from the new file's columns.
            dgvMappings.Rows.Clear();
            foreach (string column in columns)
            {
                // The comparison ignores case, so a column "EMAIL" preselects a field shown as
                // "Email". A column with no match gets the empty entry and is skipped at import.
                var field = m_fields.FirstOrDefault(f => f.DisplayName.EqualsIC(column) || f.ImportFieldId.EqualsIC(column));
                dgvMappings.Rows.Add(column, field != null ? field.ImportFieldId : string.Empty);
            }

            btnImport.Enabled = true;
        }

        /// <summary>
        /// Persons not found by the identity field (the staff number) are created in the chosen
        /// category, owned by the user's default group. The importer reads every .csv file of its
        /// source folder, so the file is copied alone into a folder of its own.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            var category = cboContactCategory.SelectedItem as ts_DataContactCategory;
            if (category == null)
            {
                m_messageService.ShowWarning(Resources.frmImport_NoContactCategorySelectedMessage);
                return;
            }

            // A fresh folder under the temp path, named by a GUID in N format (32 hex digits, no
            // hyphens), so the importer's folder scan finds only the copied file.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Cursor = Cursors.WaitCursor;
            try
            {
                // Creating the folder and copying the file happen inside the try, so a failed copy
                // is shown as an error and the finally still removes the folder.
                Directory.CreateDirectory(folder);
                File.Copy(txtFile.Text, Path.Combine(folder, Path.GetFileName(txtFile.Text)));

                var owner = ts_evt.Security.User.GetDefaultGroup();
                // FileAction.Nothing leaves the copy in place after the import; the finally
                // deletes it with the folder.
                var settings = new ContactDataImportSettings { SourceDirectory = folder, AfterImportAction = FileAction.Nothing };
                settings.NewContactSettings.CreateNewContacts = true;
                // Without a default group the owner id stays null.
                settings.NewContactSettings.OwnerId = owner != null ? (int?)owner.GruppeID : null;
                settings.NewContactSettings.DefaultContactCategoryId = category.ContactCategoryID;

                // A mapping counts as identity when its field id is among the FieldId values of
                // the fields that implement IIdentityField.
                var identityFields = new HashSet<string>(m_fields.OfType<IIdentityField<ts_DataPersonal>>().Select(f => f.FieldId));
                foreach (DataGridViewRow row in dgvMappings.Rows)
                {
                    string fieldId = row.Cells["Field"].Value as string;
                    // Rows left on the empty entry are not handed to the importer.
                    if (!string.IsNullOrEmpty(fieldId))
                        settings.Mappings.Add(new FieldMapping { FieldId = fieldId, FieldNameInFile = (string)row.Cells["Column"].Value, IsIdentityMapping = identityFields.Contains(fieldId) });
                }

                var importer = new ContactDataImporter(settings);
                importer.Import();
                txtLog.Text = importer.Log;
                // The caret is moved to the end of the log and scrolled into view, so the last log
                // lines are visible.
                txtLog.SelectionStart = txtLog.TextLength;
                txtLog.ScrollToCaret();
            }
            catch (Exception ex)
            {
                m_messageService.ShowError(Resources.frmImport_ImportFileFailedMessage, ex);
            }
            finally
            {
                // Runs after success and failure alike. It removes the folder together with the
                // copied file and resets the cursor last.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                Cursor = Cursors.Default;
            }
        }
    }
}
