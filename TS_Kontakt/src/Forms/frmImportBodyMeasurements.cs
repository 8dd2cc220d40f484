/*
 * Loads a table from an Excel or Access file into the flex grid `fg` and lets the user map each
 * source column to a body measure in `dataGridView2`. The Load handler fills `m_personenliste`
 * from the database and binds it to `cboPers2`. `btlFile_Click` then reads the file through OLE
 * DB, copies it into `fg` under one fixed header row, and builds the column mapping. `btnImport`
 * runs `CheckPerson`, which adds a person column at index 0 and fills it with persons whose names
 * match. Edits in that column store the chosen person as user data of the cell.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Framework = Jalbeno.Framework;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core;
using DevExpress.XtraEditors;
using Jalbeno.Core.Forms;
using Jalbeno.Framework.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses;
using Kent.Boogaart.KBCsv;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Data;

namespace Jalbeno.Kontakt.Forms
{
    [ViewInfo(Name = "Maße importieren", Id = "Jalbeno.Kontakt.Forms.frmImportBodyMeasurements")]
    public partial class frmImportBodyMeasurements : ViewBase
    {
        #region fields

        /// <summary>
        /// The name of the person column CheckPerson inserts at index 0.
        /// </summary>
        private const string PersonColumnName = "#Vorhanden DataPersonal#";

        /// <summary>
        /// the message service used to display exceptions
        /// </summary>
        private readonly IMessageService m_messageService;

        /// <summary>
        /// Filled in the Load handler and used both as the `cboPers2` data source and as the lookup
        /// list in `CheckPerson`, so the form must be loaded before any matching runs.
        /// </summary>
        private IList<ts_DataPersonal> m_personenliste;

        #endregion

        #region constructor / deconstructor

        public frmImportBodyMeasurements(IMessageService messageService)
        {
            // Kept for reporting load failures in `btlFile_Click`.
            this.m_messageService = messageService;
            InitializeComponent();
            // Set after `InitializeComponent` because the designer code sets `AutoComplete` to
            // false and `ColumnNames` to empty, and these lines overwrite those values.
            cboPers2.AutoComplete = true;
            cboPers2.ColumnNames = "Suchname,Vorname";
            cboPers2.DisplayMember = "Suchname";
        }

        #endregion

        /// <summary>
        /// Adds the person column only when it is absent, so repeated clicks reuse it and keep
        /// values already set. Rows are read from index 1 because row 0 is the fixed header. A row
        /// with an empty surname is skipped. If no VORNAME column exists, the first name stays
        /// empty and must equal the person's Vorname under `EqualsIC`.
        /// </summary>
        private void CheckPerson()
        {
            int indexNACHNAME = -1;
            int indexVORNAME = -1;

            //Objektspalte einfügen
            if (!fg.Cols.Contains(PersonColumnName))
            {
                Column newColumn = fg.Cols.Insert(0);
                newColumn.Editor = cboPers2;
                newColumn.Name = PersonColumnName;
                newColumn.Width = 100;
            }

            //NACHNAME gefunden ?
            if (fg.Cols.Contains("NACHNAME"))
            {
                // Indexes are read after the insert, so they already include the shift; for
                // example, NACHNAME at index 2 becomes index 3 once the person column sits at 0.
                indexNACHNAME = fg.Cols["NACHNAME"].Index;
            }

            //VORNAME gefunden ?
            if (fg.Cols.Contains("VORNAME"))
            {
                indexVORNAME = fg.Cols["VORNAME"].Index;
            }

            //alle Datenzeilen durchlaufen
            for (int i = 1; i < fg.Rows.Count; i++)
            {
                string firstName = string.Empty;
                string name = string.Empty;

                if (indexVORNAME > -1)
                {
                    firstName = fg.Rows[i][indexVORNAME].ToString().Trim();
                }

                if (indexNACHNAME > -1)
                {
                    name = fg.Rows[i][indexNACHNAME].ToString().Trim();
                }

                if (name != string.Empty)
                {
                    // Takes the first person whose surname and first name both match. A row with
                    // no match keeps whatever value its person cell already had.
                    var existentPerson = m_personenliste.FirstOrDefault(
                        n => n.Nachname.EqualsIC(name) && n.Vorname.EqualsIC(firstName));

                    if (existentPerson != null)
                        fg.SetData(i, 0, existentPerson);
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            CheckPerson();
        }

        private void btlFile_Click(object sender, EventArgs e)
        {
            // Save is disabled and the wait cursor is shown for the whole load; the `finally`
            // block restores only the cursor.
            btnSave.Enabled = false;
            Cursor = Cursors.WaitCursor;
            OleDbConnection dbcon = null;
            try
            {
                openFileDialog1.Filter = "Excel|*.xls|Access|*.mdb";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    this.textBox1.Text = this.openFileDialog1.FileName;
                    DataTable dtSheets;
                    string conStr = string.Empty;
                    string tableName = string.Empty;

                    // The file extension chooses the source. An Access file is read from table
                    // `Tabelle1`. Any other file is opened as Excel sheet `Tabelle1$`, where
                    // `HDR=Yes` takes column names from the first row and `IMEX=1` reads mixed
                    // columns as text.
                    if (textBox1.Text.ToLower().EndsWith("mdb"))
                    {
                        tableName = "Tabelle1";
                        conStr = string.Format(
                            "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", textBox1.Text);
                    }
                    else
                    {
                        conStr = string.Format(
                            "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"", textBox1.Text);
                        tableName = "Tabelle1$";
                    }

                    dbcon = new OleDbConnection(conStr);
                    dbcon.Open();
                    OleDbDataAdapter dap = new OleDbDataAdapter(
                        string.Format("SELECT * FROM [{0}]", tableName), dbcon);

                    dtSheets = new DataTable();
                    dap.Fill(dtSheets);

                    // The person column is removed before resizing, so that grid column i lines up
                    // with DataTable column i in the copy loops below.
                    if (fg.Cols.Contains(PersonColumnName))
                    {
                        fg.Cols.Remove(fg.Cols[PersonColumnName]);
                    }

                    fg.Cols.Count = dtSheets.Columns.Count;
                    // One extra row serves as the fixed header; for example, 10 data rows give 11
                    // grid rows, with the data in rows 1 to 10.
                    fg.Rows.Count = dtSheets.Rows.Count + 1;
                    fg.Rows.Fixed = 1;

                    for (int i = 0; i < dtSheets.Columns.Count; i++)
                    {
                        fg.Cols[i].Name = dtSheets.Columns[i].ColumnName;
                        fg.Cols[i].Caption = dtSheets.Columns[i].ColumnName;
                    }

                    for (int i = 0; i < dtSheets.Rows.Count; i++)
                    {
                        for (int x = 0; x < dtSheets.Columns.Count; x++)
                        {
                            fg.SetData(i + 1, x, dtSheets.Rows[i][x]);
                        }
                    }

                    dataGridView2.AutoGenerateColumns = false;
                    dataGridView2.Columns.Clear();

                    DataGridViewTextBoxColumn columnSourceColumn = new DataGridViewTextBoxColumn();
                    columnSourceColumn.HeaderText = Resources.frmImportBodyMeasurements_ColumnSourceColumn_Caption;
                    columnSourceColumn.Name = "Spalte";
                    dataGridView2.Columns.Add(columnSourceColumn);
                    dataGridView2.AllowUserToAddRows = false;

                    DataGridViewComboBoxColumn columnTargetColumn = new DataGridViewComboBoxColumn();
                    columnTargetColumn.HeaderText = Resources.frmImportBodyMeasurements_ColumnTargetColumn_Caption;
                    columnTargetColumn.Name = "In";

                    // The empty first item lets a source column be left without a target measure.
                    columnTargetColumn.Items.Add(string.Empty);

                    ts_DataBodyMeasure_C bodyMeasure =
                        Jalbeno.DataClasses.Global.ts_evt.BasicCache.GetData_C<ts_DataBodyMeasure_C>(ts_BasicData.BasicBodyMeasure);

                    foreach (ts_DataBodyMeasure item in bodyMeasure)
                    {
                        columnTargetColumn.Items.Add(item.Name.ToUpper());
                    }

                    dataGridView2.Columns.Add(columnTargetColumn);

                    // Builds one mapping row per source column. The target is preselected only
                    // when the upper-cased caption is among the upper-cased measure names; for
                    // example, caption "Taille" selects "TAILLE" when a measure named "taille"
                    // exists.
                    for (int i = 0; i < dtSheets.Columns.Count; i++)
                    {
                        dataGridView2.Rows.Add();

                        dataGridView2.Rows[i].Cells["Spalte"].Value = dtSheets.Columns[i].Caption;
                        string columnName = dtSheets.Columns[i].Caption.ToUpper();

                        if (columnTargetColumn.Items.Contains(columnName))
                        {
                            dataGridView2.Rows[i].Cells["In"].Value = columnName;
                        }
                    }

                    btnImport.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                m_messageService.ShowError(Resources.frmImportBodyMeasurements_LoadFileFailedMessage, ex);
            }
            finally
            {
                // Closes the connection only if it was opened. The cursor is reset on success, on
                // cancel and after an error.
                if (dbcon != null && dbcon.State == ConnectionState.Open)
                {
                    dbcon.Close();
                }

                Cursor = Cursors.Default;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {

        }

        private void frmImportBodyMeasurements_Load(object sender, EventArgs e)
        {
            PersonFilter filterPerson = new PersonFilter();
            // Loads persons with an empty `PersonFilter` over the current connection.
            this.m_personenliste =
                new ts_DataPersonal_C(ts_evt.aktConnection, filterPerson).ToList<ts_DataPersonal>();

            cboPers2.DataSource = this.m_personenliste;
        }

        private void fg_SetupEditor(object sender, RowColEventArgs e)
        {

        }

        private void fg_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            // The `as` cast yields null for editors that are not a `MultiColumnComboBox`, and then
            // nothing is stored. The chosen person goes into the cell's user data, while
            // `CheckPerson` writes matches into the cell data itself.
            MultiColumnComboBox ed = fg.Editor as MultiColumnComboBox;

            if (ed != null && ed.SelectedItem != null)
            {
                ts_DataPersonal selectedObject = (ts_DataPersonal)ed.SelectedItem;
                fg.SetUserData(e.Row, e.Col, selectedObject);
            }
        }
    }
}
