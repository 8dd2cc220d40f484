using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Common.Logging;
using Jalbeno.Core;
using Jalbeno.Core.Documents;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.Converter.Contact;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Printing;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Converter;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// Body measurement tabpage
    /// </summary>
    public partial class ctrlBodyMeasurements : UserControl , IPersonTabControl
    {
        #region Member

        private readonly ISettingsService m_settingsService;
        private readonly SettingsInfo settingsInfo = new SettingsInfo { Section = "ContactDetails_Measurements", Key = "DisplayMeasurementNoteInOwnColumn" };
        private BodyMeasurementManager m_bodyMeasurementManager;

        /// <summary>
        /// Person for this measurement
        /// </summary>
        private ts_DataPersonal m_person;

        private readonly IMessageService m_messageService;
        private IPersonControl m_parentContainer;


        private const string MeasureColumn = "measure";
        private const string NoteColumn = "note";
        private const string IsNote = "#IsNote#";
        private const string MeasureNote = "MeassureNote";
        private const string BorderLastRowLastCol = "BorderLastRowLastCol";
        private const string BorderLastRow = "BorderLastRow";
        private const string DateStyle = "Date";
        private const string BorderStyle = "Border";
        private const string NoBorderStyle = "noBorder";

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public ctrlBodyMeasurements(ISettingsService settingsService, IMessageService messageService)
        {
            m_settingsService = settingsService;
            m_messageService = messageService;
            InitializeComponent();
            if (DesignUtilities.InDesignMode)
            {
                return;
            }
            Tools.SetJalbenoStyle(fgData);
            btnNew.Image = ImageResources.Add;
            btnDelete.Image = ImageResources.Delete;
            tsbtnPrint.Image = ImageResources.GenericPrint;
            CellStyle style = fgData.Styles.Add(BorderStyle, fgData.Styles.Normal);
            style.Border.Direction = BorderDirEnum.Vertical;
            style.TextAlign = TextAlignEnum.LeftCenter;
            style = fgData.Styles.Add(NoBorderStyle, fgData.Styles.Normal);
            style.Border.Width = 0;
            style.TextAlign = TextAlignEnum.LeftCenter;
            style = fgData.Styles.Add(BorderLastRow, fgData.Styles.Normal);
            style.Border.Direction = BorderDirEnum.Horizontal;
            style.TextAlign = TextAlignEnum.LeftCenter;
            style = fgData.Styles.Add(BorderLastRowLastCol, fgData.Styles.Normal);
            style.Border.Direction = BorderDirEnum.Both;
            style.TextAlign = TextAlignEnum.LeftCenter;
            style = fgData.Styles.Add(DateStyle, fgData.Styles.Fixed);
            style.TextAlign = TextAlignEnum.CenterCenter;
            style = fgData.Styles.Add(MeasureNote, fgData.Styles.Fixed);
            style.TextAlign = TextAlignEnum.LeftTop;
            fgData.AllowMergingFixed = AllowMergingEnum.Custom;
            fgData.AllowMerging = AllowMergingEnum.Custom;
            fgData.AllowSorting = AllowSortingEnum.None;
            fgData.AllowDragging = AllowDraggingEnum.None;
            // The saved note column choice has to be restored before the first load, because
            // LoadData reads it from the menu item.
            LoadSettings();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Loads the matrix with the measurement infos.
        /// </summary>
        /// <param name="person">The person.</param>
        /// <exception cref="ArgumentNullException">person</exception>
        private void LoadData(ts_DataPersonal person)
        {
            var showNoteInOwnColumn = tsmiDisplayNoteInOwnColumn.Checked;

            //If no person is given, an exceptions is thrown
            Requires.NotNull(person, "person");

            //Reset of the flexgrid
            fgData.Visible = true;
            // The grid is rebuilt from scratch on every load. Row 0 holds the dates, row 1 the
            // "measurement"/"note" subheaders, row 2 the measurement notes, and rows 3 and up one
            // measure each. Column 0 holds the measure captions, and column 1 optionally holds the
            // descriptions. After that come two columns per measurement.
            fgData.Cols.Count = 1;
            fgData.Cols.Fixed = 1;
            fgData.Rows.Count = 3;
            // Rows 0 and 1 are fixed, and freezing the first scrollable row keeps the note row
            // (row 2) in view while the measure rows scroll.
            fgData.Rows.Frozen = 1;
            fgData.Rows.Fixed = 2;
            fgData.Cols[0].Caption = ctrlBodyMeasurements_SR.MeasurementCaption;
            // Merges from the previous person's columns are dropped, so they are not applied to
            // the new column layout.
            fgData.MergedRanges.Clear();

            //prevent editing if the user has no address release group of the owner
            if (ts_evt.Security.User.UserGroups.FirstOrDefault(n => n.GruppeID == person.BesitzerGruppeId &&
                                                                    n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.adressFreigabe) == null)
            {
                btnNew.Enabled = false;
                btnDelete.Enabled = false;
                tsbtnPrint.Enabled = false;
                fgData.Enabled = false;
                return;
            }

            //do not allow editing if group has only read permission for address
            fgData.Enabled = (ts_evt.Security.User.UserGroups.FirstOrDefault(n => n.GruppeID == person.BesitzerGruppeId &&
                                                                     n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.adressFreigabe && n.Schreiben == GroupRight.Ja) != null);
            btnNew.Enabled = fgData.Enabled;
            m_bodyMeasurementManager = new BodyMeasurementManager(person);
            Matrixplan<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData> matrix = m_bodyMeasurementManager.MeasureMatrix;

            // With this option on, descriptions move out of the caption into a second fixed
            // column, so every measurement column shifts right by one.
            if (showNoteInOwnColumn)
            {
                var noteColumn = fgData.Cols.Add();
                noteColumn.Caption = ctrlBodyMeasurements_SR.Note;
                fgData.Cols.Fixed = 2;
                noteColumn.Style = fgData.Styles.Fixed;
            }

            //First the measures are loaded
            fgData.Rows[2][0] = ctrlBodyMeasurements_SR.Note;
            fgData.Rows[2].UserData = IsNote;
            fgData.Rows[2].Height = 40;

            foreach (var measure in matrix.RowKeys)
            {
                Row r = fgData.Rows.Add();
                // The newline and space give each caption at least two lines, which AutoSizeRows
                // then uses for the row height.
                var measureCaption = measure.Name + Environment.NewLine + " ";

                if (showNoteInOwnColumn)
                {
                    r[1] = measure.Description;
                    fgData.SetCellStyle(r.Index, 1, MeasureNote);
                }
                else
                {
                    if (!string.IsNullOrEmpty(measure.Description))
                    {
                        measureCaption += "(" + measure.Description + ")";
                    }
                }

                r[0] = measureCaption;
                // The measure object on the row is what AfterEdit and the value loop use to find
                // the cell's data in the matrix.
                r.UserData = measure;
            }

            //Then the measurements are added
            int i = showNoteInOwnColumn ? 2 : 1;
            foreach (var m in matrix.ColumnKeys)
            {
                var c = fgData.Cols.Add();
                c.Name = c.Caption = m.MeasuredAt.ToShortDateString();
                // Both columns of a pair carry the same measurement object, so an edit, context
                // menu or delete works from either one.
                c.UserData = m;

                // add a column for measures
                c.Name = MeasureColumn;
                c.DataType = typeof(string);
                c.Style = fgData.Styles[NoBorderStyle];
                c.Width = 60;

                c = fgData.Cols.Add();
                c.Name = c.Caption = m.MeasuredAt.ToShortDateString();
                c.UserData = m;

                // add a column for notes
                c.Name = NoteColumn;
                c.DataType = typeof(string);
                c.Style = fgData.Styles[BorderStyle];
                c.Width = 150;

                // set headlines for notes and measures
                fgData.SetData(1, i, ctrlBodyMeasurements_SR.MeasurementCaption);
                fgData.SetData(1, i + 1, ctrlBodyMeasurements_SR.Note);

                // set header cell style
                fgData.SetCellStyle(0, i, fgData.Styles[DateStyle]);
                fgData.SetCellStyle(0, i + 1, fgData.Styles[DateStyle]);

                // add notes for this measurement into a wide cell
                fgData.SetData(2, i, m.Note);
                fgData.SetData(2, i + 1, m.Note);
                // The date header in row 0 spans both columns of the pair.
                fgData.MergedRanges.Add(fgData.GetCellRange(0, i, 0, i + 1), true);
                fgData.SetCellStyle(2, i, fgData.Styles[BorderStyle]);
                fgData.SetCellStyle(2, i + 1, fgData.Styles[BorderStyle]);

                // merge the notes together into one wide cell
                fgData.MergedRanges.Add(fgData.GetCellRange(2, i, 2, i + 1), true);
                // add other measurements
                i = i + 2;
            }

            // The loop below steps by two from the first measure column of each pair, so `col` is
            // always a value column and `col + 1` its note column.
            i = showNoteInOwnColumn ? 2 : 1;

            //After that the values are set in the cells
            //For each column
            for (int col = i; col < fgData.Cols.Count; col += 2)
            {
                var column = fgData.Cols[col];
                //Test if it is a measurment
                if (column.UserData is ts_DataBodyMeasurement)
                {
                    var measurement = (ts_DataBodyMeasurement)column.UserData;

                    //For each row
                    foreach (Row row in fgData.Rows)
                    {
                        //Test if it is a measure
                        if (row.UserData is ts_DataBodyMeasure)
                        {
                            //Get the measure data
                            var measure = (ts_DataBodyMeasure)row.UserData;
                            // This is null when no value was ever recorded for this measure on
                            // this date. The cells then stay empty and have no user data, and
                            // AfterEdit creates the record on the first edit.
                            var measureData = matrix[measure, measurement];

                            // add data
                            if (measureData != null)
                            {
                                fgData.SetData(row.Index, column.Index, measureData.MeasuredValue);
                                // The same data object goes into both cells of the pair, so
                                // editing either the value or the note updates one shared record.
                                fgData.SetUserData(row.Index, column.Index, measureData);
                                fgData.SetData(row.Index, column.Index + 1, measureData.Note);
                                fgData.SetUserData(row.Index, column.Index + 1, measureData);
                            }

                            // set border on bottem row
                            if (row.Index == fgData.Rows.Count - 1)
                            {
                                // add bottom border to last row and add border style to differ between the columns
                                fgData.SetCellStyle(row.Index, column.Index, BorderLastRow);
                                // With the note column off, value columns are odd, so the note
                                // cell gets the style with borders on both sides. With it on,
                                // value columns are even, so the note cell gets only the bottom
                                // border.
                                fgData.SetCellStyle(row.Index, column.Index + 1, col % 2 == 1 ? BorderLastRowLastCol : BorderLastRow);
                            }
                        }
                    }
                }
            }
            // Column 0 always exists, so any count above one means there is at least one
            // measurement column that can be deleted.
            btnDelete.Enabled = fgData.Cols.Count > 1 && fgData.Enabled;
            fgData.AutoSizeRows();
            fgData.AutoSizeCol(0);
        }

        /// <summary>
        /// Adds the body measurement.
        /// </summary>
        /// <param name="person">The person.</param>
        private void AddBodyMeasurement(ts_DataPersonal person)
        {
            //If no person is given nothing is done
            if (person == null)
            {
                return;
            }

            //Test render rights
            var right = ts_evt.Security.User.RightInGroup(person.BesitzerGruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.adressFreigabe);
            if (right != GroupRight.Ja)
            {
                m_messageService.ShowInformation(Resources.ctrlBodyMeasurements_AddBodyMeasurement_NotEnoughPermissionError);
                return;
            }

            //Get a new measurement
            var dlg = new frmAddMeasurement { MeasurementDay = DateTime.Now };
            ts_DataBodyMeasurement toCopy = null;
            // The same dialog is shown again until the user picks a date without a measurement or
            // cancels. Because it is reused, the previously entered date stays in the dialog.
            while (true)
            {
                var result = dlg.ShowDialog();
                //Test if ok was pressed
                if (DialogResult.OK == result)
                {
                    // The data is reloaded before the duplicate check, so the manager reflects
                    // measurements that were saved since the last load.
                    LoadData();

                    if (!m_bodyMeasurementManager.HasMasureAt(dlg.MeasurementDay))
                    {
                        //Test if a measurement already exists
                        break;
                    }
                    m_messageService.ShowInformation(ctrlBodyMeasurements_SR.MeasurementForDateAlreadyExists);
                }
                else
                {
                    return;
                }
            }

            //Offer to copy the last measurement
            var lastMeasurement = m_bodyMeasurementManager.GetLastMeasurement();
            if (lastMeasurement != null)
            {
                //build message
                var opResult = m_messageService.AskYesNoQuestion(Resources.ctrlBodyMeasurements_AddBodyMeasurement_CopyLastMeasurement_Message,
                    Resources.ctrlBodyMeasurements_AddBodyMeasurement_CopyLastMeasurement_Caption);
                if (MessageServiceResult.Yes == opResult)
                {
                    // The copy is made for the new date. Declining the copy, or having no earlier
                    // measurement, leads to an empty measurement instead.
                    toCopy = m_bodyMeasurementManager.CloneMeasurement(lastMeasurement, dlg.MeasurementDay);
                }
            }

            //Create new measurement at the user selected date
            var newMeasurement = toCopy ?? m_bodyMeasurementManager.GetNewMeasurement();
            // The date is set again here so that the copied and the new measurement both get the
            // chosen day.
            newMeasurement.MeasuredAt = dlg.MeasurementDay;
            string message;
            try
            {
                //Save the new measurement
                if (newMeasurement.Save(out message))
                {
                    // The grid is rebuilt only after a successful save, so a failed save leaves
                    // the grid unchanged.
                    LoadData();
                }
                else
                {
                    m_messageService.ShowError(string.Format(ctrlBodyMeasurements_SR.SaveMeasureSaveFailed, message));
                }
            }
            catch (Exception ex)
            {
                m_messageService.ShowError(ctrlBodyMeasurements_SR.UnhandledExceptionOnSavingMeasurement, ex);
            }
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        private void LoadData()
        {
            LoadData(m_person);
        }

        /// <summary>
        /// Handles the AfterEdit event of the fgData control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="C1.Win.C1FlexGrid.RowColEventArgs"/> instance containing the event data.</param>
        private void fgData_AfterEdit(object sender, RowColEventArgs e)
        {
            //test if we edit a body measure value
            if (fgData.Rows[e.Row].UserData is ts_DataBodyMeasure)
            {
                //Test if there is already data for this measure
                var measureData = (ts_DataBodyMeasurementData)fgData.GetUserData(e.Row, e.Col);

                if (measureData == null)
                {
                    // This is the first edit of a cell pair that had no record. The measurement
                    // comes from the column, the measure from the row, and the new record is
                    // linked into both cells of the pair.
                    measureData = m_bodyMeasurementManager.GetNewMeasurementData();
                    measureData.BodyMeasurement = (ts_DataBodyMeasurement)fgData.Cols[e.Col].UserData;
                    measureData.BodyMeasure = (ts_DataBodyMeasure)fgData.Rows[e.Row].UserData;
                    // find measure column even if we clicked on note column
                    int firstMeasureColumn = fgData.Cols[e.Col].Name == MeasureColumn ? e.Col : e.Col - 1;
                    fgData.SetUserData(e.Row, firstMeasureColumn, measureData);
                    fgData.SetUserData(e.Row, firstMeasureColumn + 1, measureData);
                }

                if (fgData.Cols[e.Col].Name == MeasureColumn)
                {
                    //Set the body measure data's new value
                    measureData.MeasuredValue = (string)fgData.GetData(e.Row, e.Col);
                }
                else if (fgData.Cols[e.Col].Name == NoteColumn)
                {
                    measureData.Note = (string)fgData.GetData(e.Row, e.Col);
                }


                string msg;
                if (!measureData.Save(out msg))
                {
                    m_messageService.ShowError(msg);
                }
            }
            else if (IsNote.Equals(fgData.Rows[e.Row].UserData))
            {
                var measurement = fgData.Cols[e.Col].UserData as ts_DataBodyMeasurement;
                if (measurement != null)
                {
                    measurement.Note = (string)fgData.GetData(e.Row, e.Col);
                    string msg;
                    if (!measurement.Save(out msg))
                    {
                        m_messageService.ShowError(msg);
                    }
                }
            }
        }


        /// <summary>
        /// Handles the BeforeMouseDown event of the fgData control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="C1.Win.C1FlexGrid.BeforeMouseDownEventArgs"/> instance containing the event data.</param>
        private void fgData_BeforeMouseDown(object sender, C1.Win.C1FlexGrid.BeforeMouseDownEventArgs e)
        {
            //get mouse position
            int row = fgData.MouseRow;
            int col = fgData.MouseCol;

            //test if it was a right click
            if (e.Button == MouseButtons.Right && fgData.Enabled)
            {
                //if right location the context menus
                if (row < fgData.Rows.Fixed && col >= 0)
                {
                    //set context menu strip
                    fgData.ContextMenuStrip = ctxHeaderMenu;

                    //Delete body measurement item
                    var cc = fgData.Cols[col];
                    var measurement = cc.UserData as ts_DataBodyMeasurement;
                    if (measurement == null)
                    {
                        miDeleteBodyMeasurement.Visible = false;
                    }
                    else
                    {
                        miDeleteBodyMeasurement.Visible = true;
                        miDeleteBodyMeasurement.Text = ctrlBodyMeasurements_SR.DeleteMeasurement;
                        // The delete item only appears over a measurement column.
                        miDeleteBodyMeasurement.Tag = cc;
                    }

                    //Set the focus to the right on
                    fgData.Row = row;
                    fgData.Col = col;
                    return;
                }

                //Remove the context menu
                fgData.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Handles the Click event of the miAddBodyMeasurement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void miAddBodyMeasurement_Click(object sender, EventArgs e)
        {
            AddBodyMeasurement(m_person);
        }

        /// <summary>
        /// Handles the Click event of the miDeleteBodyMeasurement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void miDeleteBodyMeasurement_Click(object sender, EventArgs e)
        {
            DeleteBodyMeasurement();
        }

        #endregion

        /// <summary>
        /// deletet the body measurement entry.
        /// </summary>
        private void DeleteBodyMeasurement()
        {
            //Test render rights
            var right = ts_evt.Security.User.RightInGroup(m_person.BesitzerGruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.adressFreigabe);
            if (right != GroupRight.Ja)
            {
                m_messageService.ShowInformation(Resources.ctrlBodyMeasurements_DeleteBodyMeasurement_NotEnoughPermissionsError);
                return;
            }

            // The measurement is taken from the current column, so the current cell has to be on a
            // measurement column, either the value or the note column of the pair.
            var c = fgData.Cols[fgData.Col];
            //Test if it is a measurmen
            if (c.UserData is ts_DataBodyMeasurement)
            {
                var measurement = (ts_DataBodyMeasurement)c.UserData;

                //Ask the user if he really wants to delete it
                if (m_messageService.AskYesNoQuestion(string.Format(ctrlBodyMeasurements_SR.DeleteMeasurementQuestion, measurement.MeasuredAt),
                        ctrlBodyMeasurements_SR.DeleteMeasurement) ==
                    MessageServiceResult.Yes)
                {
                    try
                    {
                        // The grid columns are only removed after the manager has deleted the
                        // measurement. If the delete throws, the grid stays unchanged and an error
                        // is shown.
                        m_bodyMeasurementManager.DeleteMeasurement(measurement);
                        // Both columns of the pair are removed. Which one is the partner depends
                        // on whether the current cell is in the value column or the note column.
                        if (c.Name == MeasureColumn)
                        {
                            fgData.Cols.Remove(fgData.Cols[fgData.Col + 1]);
                            fgData.Cols.Remove(c);    
                        }
                        else
                        {
                            fgData.Cols.Remove(fgData.Cols[c.Index - 1]);
                            fgData.Cols.Remove(c);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_messageService.ShowError(ex);
                    }
                }
            }
            btnDelete.Enabled = fgData.Cols.Count > 1 && fgData.Enabled;
        }

        #region IPersonTabControl implementation

        /// <summary>
        /// Sets the person which should be displayed.
        /// </summary>
        /// <param name="person">The person which should be displayed.</param>
        public void SetPers(ts_DataPersonal person)
        {
            // A pending cell edit is committed first, so AfterEdit saves it against the grid of
            // the person being left.
            fgData.FinishEditing();
            m_person = person;

            //First test if a person is given
            if (person == null)
            {
                // A null person disables the whole control and leaves the grid as it was.
                Enabled = false;
                return;
            }
            Enabled = true;
            LoadData();
        }

        /// <summary>
        /// The person. If null, the usercontrol is disabled.
        /// </summary>
        /// <value></value>
        public ts_DataPersonal Person
        {
            get { return m_person; }
            set { SetPers(value); }
        }

        /// <summary>
        /// Restores the data of the person to the last saved state.
        /// </summary>
        public void RejectChanges()
        {
            // Not needed in this control
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        public void Save()
        {
            // This only commits the open cell edit. Every other change has already been saved in
            // AfterEdit.
            fgData.FinishEditing();
        }

        /// <summary>
        /// Gets or sets the parent container.
        /// </summary>
        /// <value>
        /// The parent container control.
        /// </value>
        public IPersonControl ParentContainer
        {
            get
            {
                return m_parentContainer;
            }
            set
            {
                m_parentContainer = value;
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Handles the Opening event of the ctxHeaderMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void ctxHeaderMenu_Opening(object sender, CancelEventArgs e)
        {
            //Do not display it if no data is available
            if (fgData.Rows.Count == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the cmdNew control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            AddBodyMeasurement(m_person);
        }

        /// <summary>
        /// Handles the Click event of the cmdDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteBodyMeasurement();
        }

        /// <summary>
        /// Handles the Click event of the tsbtnPrint control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsbtnPrint_Click(object sender, EventArgs e)
        {
            PrintBodyMeasurement();
        }

        /// <summary>
        /// Prints the body measurement.
        /// </summary>
        private void PrintBodyMeasurement()
        {
            try
            {
                //Let the user select the template
                var result = SelectTemplateDialog.ShowTemplateSelector(tsReportType.Kontakt_BodyMeasurement, new ts_FileTools.FileFormat?[] { ts_FileTools.FileFormat.WordDocument });

                if (result.Message != null)
                {
                    var msg = result.Message.Value;
                    m_messageService.ShowError(msg.Description);
                    return;
                }
                // A cancel, or a result without a template, ends printing quietly without an
                // error.
                if (result.CanceledByUser || result.Template == null)
                {
                    return;
                }

                ts_DataTemplate templ = result.Template;

                // An empty file name is passed to the converter. The actual output name comes from
                // the document output service callback below.
                var p = m_person;
                var filename = string.Empty;

                //attach field converter
                var fieldConverters = new List<Func<ts_DataPersonal, IConverter>>
                {
                    (a) => new PersonMeasureConverter(m_person)
                };

                var gridconverters = new Dictionary<string, Func<IConverter>>
                {
                    {"measures",() => new MeasureMatrixConverter(new BodyMeasurementManager(m_person).MeasureMatrix)}
                };

                //create dynamic converter
                var dynConv = new DynamicConverter<ts_DataPersonal>(p, filename, null, null, fieldConverters,
                    gridconverters);

                var documentOutputService = Dependency.Resolve<IDocumentOutputService>();
                documentOutputService.SaveDocument(ts_FileTools.FileFormat.WordDocument, ctrlBodyMeasurements_SR.Measurements,
                    ctrlBodyMeasurements_SR.NewDoctument, (name) =>
                    {
                        //create spezialized mailmergewith img converter
                        var imgConv = new ImageFieldConverter<ts_DataPersonal>(new[] { m_person },
                            new PersonImageGetter());

                        // The callback receives the target file name that the output service
                        // chose.
                        WordTools.CreateMailMergeWithTablesDocument(name, templ.GetDokPath(), string.Empty, dynConv,
                            new NoOpConverterFactory(), imgConv);
                    });
            }
            catch (Exception ex)
            {
                m_messageService.ShowError(ctrlBodyMeasurements_SR.OutputMeasuresError, ex);
            }
        }

        #endregion

        /// <summary>
        /// Prints the C1FLex to the printer.
        /// </summary>
        private void tsmiPrintMeasureList_Click(object sender, EventArgs e)
        {
            try
            {
                //Print the flex
                var options = new GridPrintOptions
                {
                    FileName = Path.Combine(ts_FileTools.GetDocumentsStorage(), ts_FileTools.GetSafeFileName(ctrlBodyMeasurements_SR.NewDoctument)),
                    DialogCaption = ctrlBodyMeasurements_SR.PrintCaption,
                    DialogDescription = ctrlBodyMeasurements_SR.PrintDescription
                };

                var dlg = new frmGridPrintDialog(fgData, options);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                m_messageService.ShowError(ctrlBodyMeasurements_SR.PrintException, ex);
            }
        }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>
        /// The caption.
        /// </value>
        public string Caption
        {
            get { return ctrlBodyMeasurements_SR.Control_Caption; }
        }

        /// <summary>
        /// Gets the sort.
        /// </summary>
        /// <value>
        /// The sort.
        /// </value>
        public int Sort
        {
            // This is the position of the tab among the person tabs.
            get { return 9; }
        }

        public bool HasReadPermission
        {
            // This returns true when the user has an address release group for any owner, not only
            // for the owner of the current person. Per-person permission is checked in LoadData.
            get { return ts_evt.Security.User.UserGroups.Any(g => g.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.adressFreigabe); }
        }

        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        /// <value>
        /// The bitmap.
        /// </value>
        public Image Image
        {
            get { return null; }
        }

        private void ctrlBodyMeasurements_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "jalbeno.chm", Name + ".htm");
        }

        private void tsmiDisplayNoteInOwnColumn_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled the item when Click fires, so the new state is
            // saved and the grid is rebuilt with the new layout.
            SaveSettings();
            SetPers(m_person);
        }

        private void SaveSettings()
        {
            m_settingsService.SetUserSetting(settingsInfo, tsmiDisplayNoteInOwnColumn.Checked);
        }

        private void LoadSettings()
        {
            // If the user has never saved this setting, notes are shown inside the measure
            // caption.
            tsmiDisplayNoteInOwnColumn.Checked = m_settingsService.GetUserSetting(settingsInfo, false, false);
        }
    }
}
