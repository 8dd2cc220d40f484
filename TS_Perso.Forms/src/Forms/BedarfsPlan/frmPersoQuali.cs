/*
 * Shows a matrix for the selected season and department: productions are the rows and staff are
 * the columns, and each cell lists a person's qualifications for that production. On load, Init
 * fills both combo boxes from the cache and from stored user settings. It then builds the ability
 * list and one cell style per ability, and calls FillGrid. FillGrid loads productions and
 * contracts, keeps each data object in the row or column UserData, builds a new
 * QualifikationsplanManager and styles every cell from it. After an ability is picked, a left
 * click on a cell opens a menu of possible workgroup entries, the Delete key removes
 * qualifications and a right click offers a details dialog. CloseView stores both combo
 * selections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Controls.Filter;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Perso.BedarfsPlan;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;


namespace Jalbeno.Perso.Forms.BedarfsPlan
{
   /// <summary>
   /// Qualifikationsplan
   /// </summary>
   public partial class frmPersoQuali : ViewBase
   {
      /// <summary>
      /// Replaced by a new manager on every FillGrid that passes its guards, so earlier unsaved
      /// state is dropped; several handlers return early while it is still null.
      /// </summary>
      private QualifikationsplanManager m_qm;
      /// <summary>
      /// Filled on first use by the MessageService property.
      /// </summary>
      private IMessageService m_msgService;
      /// <summary>
      /// Created only at run time in the constructor; its Genres value becomes the genre filter for
      /// the productions query.
      /// </summary>
      private readonly ctrlGenreTreeView m_genreTreeView;

      /// <summary>
      /// Konstruktor
      /// </summary>
      public frmPersoQuali()
      {
         // Runs before the design-mode check so the designer still gets the full layout.
         InitializeComponent();

         // In design mode nothing below runs, so the genre tree is never created and no data is
         // loaded.
         if (DesignUtilities.InDesignMode) return;

         m_genreTreeView = new ctrlGenreTreeView();
         ddtGenres.Tree = m_genreTreeView;
         // Closing the genre drop-down reloads the whole grid with the new genre selection.
         ddtGenres.DropDownClosed += (sender, args) => FillGrid();
         Caption = Resources.frmPersoQuali_Caption;
      }

      #region Private Methoden

      /// <summary>
      /// Initialisierung
      /// </summary>
      private void Init()
      {
         #region ComboBoxen

         //Combobox Spielzeiten
         var seasons = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.ts_DataSpielzeit).ToArray();
         // Binding the array makes SelectedItem a ts_DataSpielzeit, which FillGrid,
         // ShowContextMenue and CloseView cast to.
         cboSeason.DisplayMember = "Name";
         cboSeason.DataSource = seasons;

         if (cboSeason.Items.Count > 0)
         {
            // The stored value is keyed by form name and combo name and defaults to the first
            // season's Value. It is then matched against SpzNr, and FirstOrDefault gives null when
            // no season matches.
            var spzId = ts_DataSetting_C.GetUserSetting(Name, cboSeason.Name, seasons[0].Value);
            cboSeason.SelectedItem = seasons.FirstOrDefault(n => n.SpzNr == spzId);
         }

         //Combobox Dienstplanarten
         var departments = ts_evt.BasicCache.DepartmentOfCurrentUser;
         // Binding and selecting can raise SelectedValueChanged, which calls FillGrid. FillGrid
         // returns early until both combos have a selection.
         cboDivision.DisplayMember = "ShortName";
         cboDivision.DataSource = departments;

         if (cboDivision.Items.Count > 0)
         {
            // Same lookup as for the season: the stored value defaults to the first department's
            // Value and is matched against DienstplanArtenID.
            var dpaId = ts_DataSetting_C.GetUserSetting(Name, cboDivision.Name, departments.First().Value);
            cboDivision.SelectedItem = departments.FirstOrDefault(n => n.DienstplanArtenID == dpaId);
         }

         #endregion
         //RepArt-ListBox
         InitAbilities();

         // Explicit fill once the ability list and the cell styles exist, whatever the combo
         // events did before.
         FillGrid();
      }

      /// <summary>
      /// Initialisiert die Fähigkeiten (RepArten)
      /// </summary>
      private void InitAbilities()
      {
         // Only rep types whose ShowInModul flags include Module_FTS are offered.
         ts_DataRepArt[] repArts;

         //Filtern die Repertoirearten und laden in ListBox
         repArts = ts_evt.BasicCache.GetData_C<ts_DataRepArt_C>(ts_BasicData.ts_DataRepArt).Where(a => a.ShowInModul.IsFlaggedWith(ts_Module.Module_FTS)).ToArray();
         // The leading empty string is the "no ability" entry. It casts to null as ts_DataRepArt,
         // which resets the grid cursor, and DrawItem paints it as the cursor row.
         lbAbilities.Items.Add(string.Empty);
         lbAbilities.Items.AddRange(repArts);

         // Builds one named style per listed rep type, so SetCellStyle can find a style for every
         // ability shown.
         InitStyles(repArts);
      }

      /// <summary>
      /// Initialisiert die Cell-Styles
      /// </summary>
      /// <param name="repArts"></param>
      private void InitStyles(ts_DataRepArt[] repArts)
      {

         // Starts from an empty style collection before the header style and the ability styles
         // are added.
         flxMatrix.Styles.Clear();

         //Default ColHeaderStyle
         CellStyle statinColHeaderStyle = flxMatrix.Styles.Add("ColHeaderStyle");
         statinColHeaderStyle.ForeColor = Color.Black;
         statinColHeaderStyle.BackColor = SystemColors.Control;
         // Vertical header text lets the 30-pixel person columns still show the search names.
         statinColHeaderStyle.TextDirection = TextDirectionEnum.Up;
         statinColHeaderStyle.TextAlign = TextAlignEnum.LeftBottom;
         statinColHeaderStyle.Display = DisplayEnum.Normal;

         //Styles für die CellStyles
         foreach (ts_DataRepArt repArt in repArts)
         {
            // The name comes from repArt.Value and SetCellStyle looks it up as "Style" + RepArtID,
            // so the two must agree; for example, Value 7 gives "Style7". A transparent color
            // keeps the default background.
            var style = flxMatrix.Styles.Add(string.Format("Style{0}", repArt.Value));
            if (repArt.BackColor != Color.Transparent)
               style.BackColor = repArt.BackColor;
            style.Display = DisplayEnum.Normal;
            style.TextAlign = TextAlignEnum.LeftBottom;
         }
      }

      /// <summary>
      /// Initialisiert die Zeilen der Matrix
      /// </summary>
      /// <param name="productions"></param>
      private void InitRows(IList<ts_DataStueck> productions)
      {
         // Caption of the fixed top-left cell above the production titles.
         flxMatrix[0, 0] = Resources.frmPersoQuali_Performance;

         // Keeps header row 0 and drops all data rows. With 12 productions, rows 1 to 12 are added
         // and row i holds productions[i-1], kept in UserData for the cell handlers.
         flxMatrix.Rows.RemoveRange(1, flxMatrix.Rows.Count - 1);

         flxMatrix.Rows.Add(productions.Count);

         for (int i = 1; i <= productions.Count; i++)
         {
            Row r = flxMatrix.Rows[i];
            r.Caption = productions[i - 1].Titel;
            r.UserData = productions[i - 1];
         }

         // Fits the title column to the new captions.
         flxMatrix.AutoSizeCol(0);
      }

      /// <summary>
      /// Initialisiert die Spalten der Matrix
      /// </summary>
      /// <param name="persons"></param>
      private void InitColumns(IList<ts_DataPersonal> persons)
      {
         // Keeps column 0 (the titles) and rebuilds the person columns: column i holds
         // persons[i-1] in UserData.
         flxMatrix.Cols.RemoveRange(1, flxMatrix.Cols.Count - 1);

         flxMatrix.Cols.DefaultSize = 30;

         flxMatrix.Cols.Add(persons.Count);

         for (int i = 1; i <= persons.Count; i++)
         {
            Column col = flxMatrix.Cols[i];
            col.AllowSorting = false;
            col.Caption = persons[i - 1].Suchname;
            col.UserData = persons[i - 1];
            // The header style is set per cell of row 0, so each new column gets it.
            flxMatrix.SetCellStyle(0, i, "ColHeaderStyle");

         }

         // Row 0 grows to fit the longest vertical name.
         flxMatrix.AutoSizeRow(0);
      }

      /// <summary>
      /// Füllt die Grid-Elemente (Leistung und Personal)
      /// </summary>
      private void FillGrid()
      {
         // If either combo has no selection the method returns and the previous grid content
         // stays.
         var dpa = cboDivision.SelectedItem as ts_DataDienstplanArten;
         var season = cboSeason.SelectedItem as ts_DataSpielzeit;
         var genres = m_genreTreeView.Genres;

         if (dpa == null) return;
         // The ability list is enabled only if one of the user's groups has write access in the
         // Spielplan area and matches the department's Gruppe. The same flag later decides whether
         // the details dialog allows editing.
         if (season == null) return;

         // Bearbeitungsoptionen?
         lbAbilities.Enabled = ts_evt.Security.User.UserGroups
            .Where(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Spielplan && n.Schreiben == GroupRight.JA)
            .Select(n => n.Gruppe).Contains(dpa.Gruppe);

         //Grid-Zeilen-Array
         ts_DataList<ts_DataStueck> rowData = new ts_DataList<ts_DataStueck>(
            new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter
            {
               Season = season,
               WithJoker = false,
               WithEmpty = false,
               Genre = genres
            }).ToArray());

         // Contracts of the chosen department within the season period, including those where it
         // is not the main department.
         ContractFilter filter = new ContractFilter()
         {
            Department = dpa,
            Period = season.Period,
            OnlyMainDepartment = false
         };

         ts_DataPersContract_C persoContracts = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
         // Contracts are loaded first and then their persons, because the columns are built from
         // each contract's Person.
         persoContracts.LoadPersoContract();
         persoContracts.LoadPersonen();

         //Grid-Spalten-Array
         ts_DataList<ts_DataPersonal> colData = new ts_DataList<ts_DataPersonal>(
         persoContracts.OrderBy(n => n.ContractPerso.SortKey).Select(n => n.Person).Distinct().ToArray());

         // Columns follow the contract SortKey, and Distinct removes repeated person entries when
         // someone has several contracts.
         InitRows(rowData.Array);
         InitColumns(colData.Array);

         // The manager works on exactly these row and column lists, so it has to be rebuilt
         // whenever they change.
         m_qm = new QualifikationsplanManager(colData, rowData);

         m_qm.LoadQualifikationen();

         // Data index i and k map to grid row i+1 and column k+1, because row 0 and column 0 are
         // headers.
         for (int i = 0; i < rowData.Array.Length; i++)
         {
            for (int k = 0; k < colData.Array.Length; k++)
            {
               var reps = m_qm.GetQuali(colData.Array[k], rowData.Array[i]);
               SetCellStyle(i + 1, k + 1, reps);
            }
         }
      }

      /// <summary>
      /// Setzt die Anzeige im Grid
      /// </summary>
      /// <param name="row"></param>
      /// <param name="col"></param>
      /// <param name="rep"></param>
      private void SetCellStyle(int row, int col, IList<ts_DataBesRepertoire> rep)
      {

         // Cell-Style in Abhängigkeit des letzten Eintrags
         if (rep == null)
         {
            // Null means no qualification: the cell gets the "Normal" style and an empty text.
            flxMatrix.SetCellStyle(row, col, "Normal");
            flxMatrix[row, col] = string.Empty;
            return;
         }
         // Body-Text
         string bodyText = rep.JoinToString("|", b => b.RepArt.Kuerzel);

         // Text und Style setzen
         flxMatrix[row, col] = bodyText;
         // The text lists all abbreviations joined by "|", while the color comes from the last
         // entry only. For example, entries S then A show "S|A" in A's style.
         flxMatrix.SetCellStyle(row, col, "Style" + rep[rep.Count - 1].RepArtID);
      }

      /// <summary>
      /// Löscht die Matrixeiträge im ausgewählten Bereich
      /// </summary>
      /// <param name="selection"></param>
      private void DeleteCellValue(CellRange selection)
      {
         // Nothing to delete before a grid has been loaded.
         if (m_qm == null) return;

         int topRow;
         int bottomRow;

         // Orders the bounds so both loops run upward, whatever direction the selection was
         // dragged in.
         if (selection.BottomRow < selection.TopRow)
         {
            topRow = selection.BottomRow;
            bottomRow = selection.TopRow;
         }
         else
         {
            bottomRow = selection.BottomRow;
            topRow = selection.TopRow;
         }

         int leftCol;
         int rightCol;

         // Same ordering for the columns; when left equals right, the else branch gives the same
         // single column.
         if (selection.LeftCol < selection.RightCol)
         {
            leftCol = selection.LeftCol;
            rightCol = selection.RightCol;
         }
         else
         {
            rightCol = selection.LeftCol;
            leftCol = selection.RightCol;
         }

         for (int r = topRow; r <= bottomRow; r++)
         {
            // Header cells carry no matching data object, so the null check below skips them.
            ts_DataStueck stueck = flxMatrix.Rows[r].UserData as ts_DataStueck;
            for (int c = leftCol; c <= rightCol; c++)
            {
               ts_DataPersonal person = flxMatrix.Cols[c].UserData as ts_DataPersonal;

               if (person != null && stueck != null)
               {
                  // Removes the qualification in the manager and clears the cell to match.
                  m_qm.DeleteQuali(person, stueck);
                  SetCellStyle(r, c, null);
               }
            }
         }
      }
      #endregion

      #region Kontextmenü

      /// <summary>
      /// Behandelt das Hinzufügen einer Qualifikation
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void tsmi_Add(object sender, EventArgs e)
      {
         // ShowContextMenue put the clicked column's person in context.Tag; the clicked item's Tag
         // holds the workgroup entry.
         ts_DataPersonal person = (context.Tag as ts_DataPersonal);
         ts_DataBesetzungStd bestStd = (sender as ToolStripMenuItem).Tag as ts_DataBesetzungStd;
         ts_DataRepArt rep = lbAbilities.SelectedItem as ts_DataRepArt;

         string repoMessage;
         // Value 0 means the entry is not stored yet, so it is saved first. If saving fails, the
         // error is shown and nothing is added.
         if (bestStd.Value == 0)
         {
            if (!bestStd.Save(out repoMessage))
            {
               MessageService.ShowError(repoMessage);
               return;
            }
         }

         var repList = m_qm.AddQuali(person, bestStd, rep);

         // Redraws the grid's current cell, which the left click that opened the menu made
         // current.
         SetCellStyle(flxMatrix.Row, flxMatrix.Col, repList);
      }
      #endregion

      /// <summary>
      /// Gets the message service.
      /// </summary>
      /// <value>The message service.</value>
      private IMessageService MessageService
      {
         // Resolved through the dependency container on first access and then reused.
         get { return m_msgService ?? (m_msgService = Dependency.Resolve<IMessageService>()); }
      }

      /// <summary>
      /// Zeigt das Kontextmenü an
      /// </summary>
      /// <param name="row"></param>
      /// <param name="col"></param>
      /// <param name="point"></param>
      private void ShowContextMenue(int row, int col, Point point)
      {
         // cursor während Kontextmenü-Aufbau
         Cursor.Current = Cursors.WaitCursor;

         // Header cells, or no loaded grid, open no menu.
         if (m_qm == null || row <= 0 || col <= 0) return;

         ts_DataPersonal person = flxMatrix.Cols[col].UserData as ts_DataPersonal;
         ts_DataStueck stueck = flxMatrix.Rows[row].UserData as ts_DataStueck;

         // Set before the checks below so tsmi_Add can read the person from the menu.
         context.Tag = person;

         if (person != null && stueck != null && lbAbilities.SelectedItem != null)
         {
            //Workgroups vorbereiten, Einträge hinzufügen
            var mqm = m_qm.GetMoeglicheQuali(person, stueck,((ts_DataSpielzeit)cboSeason.SelectedItem).Period);
            // The candidate entries depend on the person, the production and the selected season's
            // period; the old items are cleared before rebuilding.
            context.Items.Clear();

            //Fehler wenn es keine Arbeitsgruppen gibt
            if (mqm == null || mqm.Length == 0)
            {
               // With no candidates, a warning is shown and the menu is not opened.
               MessageService.ShowWarning(Resources.frmPersoQuali_NoWorkgroupWarning, Resources.frmPersoQuali_NoWorkgroupCaption);
               return;
            }

            // entsprechende ts_DataBesRepertoire des Mitarbeiters/Stücks
            var repList = m_qm.GetQuali(person, stueck);
            ts_DataBesRepertoire sw;
            ToolStripMenuItem item;

            // One item per candidate, labelled with role and workgroup name and named "RID" plus
            // the role id.
            for (int i = 0; i < mqm.Length; i++)
            {
               //zu jeden Eintrag im ContextMenu die entsprechende Arbeitsgruppe hinzufügen

               item = new ToolStripMenuItem(mqm[i].Rolle + " " + mqm[i].ABGruppe.Name)
               {
                  Name = "RID" + mqm[i].Rolleid
               };

               //Haken setzen wenn schon vorhanden
               if (repList != null && repList.Count > 0)
               {
                  // FindLast picks the latest existing entry for the same candidate. Its ability
                  // name is appended and the item is checked, yet clicking it still calls
                  // tsmi_Add.
                  if ((sw = repList.FindLast(b => b.BesetzungStd == mqm[i])) != null)
                  {
                     item.Text = item.Text.Add(sw.RepArt.Name, Resources.frmPersoQuali_Existing);
                     item.Checked = true;
                  }
               }
               // The candidate travels in Tag to tsmi_Add.
               item.Tag = mqm[i];

               item.Click += tsmi_Add;
               context.Items.Add(item);
            }
         }

         //Kontextmenuestring anzeigen
         context.Show(this.flxMatrix, point);
      }

      #region Eventhandler

      /// <summary>
      /// Initialisiert den Screen
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void Form1_Load(object sender, EventArgs e)
      {
         // Skips loading data when the form is created by a designer.
         if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            Init();
      }

      /// <summary>
      /// Behandelt die Löschung von Zeilen/Spalten Eintragen
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void flxMatrix_KeyDown(object sender, KeyEventArgs e)
      {
         // Delete removes the qualifications of every cell in the current selection.
         if (e.KeyCode == Keys.Delete)
            DeleteCellValue(flxMatrix.Selection);
      }

      /// <summary>
      /// Der MouseClick-Eventhandler für die ListBox lbAbilities.
      /// </summary>
      private void lbAbilities_MouseClick(object sender, MouseEventArgs e)
      {
         // Only a left click changes the painted cursor.
         if (e.Button != MouseButtons.Left) return;

         //Mauszeiger wird geändert in "Malen"

         if (lbAbilities.Items.Count > 0)
         {
            //Es wurde eine Leistung gewählt
            var selectedAbility = lbAbilities.SelectedItem as ts_DataRepArt;

            //Löschen ausgewählt -> DefaultCursor
            if (selectedAbility == null)
            {
               // The empty entry restores the default cursor, and grid clicks then open no menu
               // because no ability is selected.
               flxMatrix.Cursor = Cursors.Default;
               return;
            }

            Graphics graphics = CreateGraphics();
            Size txtSize = graphics.MeasureString(selectedAbility.Kuerzel, Font).ToSize();
            // Adds 15 pixels on each axis so the text can start at (15,15) beside the crosshair.
            // For example, text of 20x13 gives a 35x28 bitmap.
            Bitmap imgCursor = new Bitmap(txtSize.Width + 15, txtSize.Height + 15);
            Graphics drawA = Graphics.FromImage(imgCursor);
            Rectangle r = new Rectangle(new Point(15, 15), txtSize);

            // Same light gray framed color box as the list draws for this ability.
            if (selectedAbility.BackColor != Color.Transparent)
            {
               drawA.FillRectangle(Brushes.LightGray, r);
               r.Inflate(-1, -1);
               drawA.FillRectangle(new SolidBrush(selectedAbility.BackColor), r);
            }

            drawA.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            drawA.DrawString(selectedAbility.Kuerzel, Font, Brushes.Black, 15, 15);
            drawA.DrawLine(new Pen(Color.Gray), new PointF(10, 0), new PointF(10, 20));
            drawA.DrawLine(new Pen(Color.Gray), new PointF(0, 10), new PointF(20, 10));

            // The bitmap becomes an icon handle wrapped in a cursor for the grid.
            IntPtr ip = imgCursor.GetHicon();
            Cursor outCursor = new Cursor(ip);

            flxMatrix.Cursor = outCursor;

            drawA.Dispose();
            graphics.Dispose();
         }
      }

      /// <summary>
      /// Behandelt einen Klick in die flxMatrix
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void flxMatrix_MouseClick(object sender, MouseEventArgs e)
      {
         C1FlexGrid grid = (C1FlexGrid)sender;

         if (e.Button == MouseButtons.Left)
         {
            // The menu opens only when a real ability, not the empty entry, is selected.
            if (lbAbilities.SelectedItem is ts_DataRepArt)
               ShowContextMenue(grid.Row, grid.Col, e.Location);
         }
         else if (e.Button == MouseButtons.Right)
         {
            // A right click offers the details item at the mouse position; the details refer to
            // the grid's current cell.
            ShowDetails(e.Location);
         }
      }

      /// <summary>
      /// Detaildialog
      /// </summary>
      /// <param name="point"></param>
      private void ShowDetails(Point point)
      {
         mnuDetails.Show(flxMatrix, point);
      }

      #endregion

      #region Implementation of ISupportCloseView

      /// <summary>
      /// Schließt die View
      /// </summary>
      /// <param name="force">true when the close should be performed regardless of possible vetos.</param>
      public override bool CloseView(bool force)
      {
         if (cboSeason.SelectedItem != null)
         {
            // Stores the season's Value under the form name and combo name, which Init reads back.
            ts_DataSetting_C.SetUserSetting(Name, cboSeason.Name, ((ts_DataSpielzeit)cboSeason.SelectedItem).Value);
         }

         if (cboDivision.SelectedItem != null)
         {
            // Same for the department's Value.
            ts_DataSetting_C.SetUserSetting(Name, cboDivision.Name, ((ts_DataDienstplanArten)cboDivision.SelectedItem).Value);
         }

         return base.CloseView(force);
      }
      #endregion

      #region Eventhandler
      private void cboSeason_SelectedValueChanged(object sender, EventArgs e)
      {
         // A new season rebuilds the whole grid.
         FillGrid();
      }

      private void cboDivision_SelectedValueChanged(object sender, EventArgs e)
      {
         if (lbAbilities.Items.Count > 0)
         {
            // Goes back to the empty entry and the default cursor so the ability does not carry
            // over to another department; the count check covers the still-empty list during Init.
            lbAbilities.SelectedIndex = 0;
            flxMatrix.Cursor = Cursors.Default;
         }
         FillGrid();
      }

      private void flxMatrix_MouseEnterCell(object sender, RowColEventArgs e)
      {
         C1FlexGrid grid = (C1FlexGrid)sender;

         // Tooltip
         if (e.Col > 0 && e.Row > 0 && grid.MouseCol > 0 && grid.MouseRow > 0)
         {
            ts_DataStueck stueck = grid.Rows[e.Row].UserData as ts_DataStueck;
            ts_DataPersonal person = grid.Cols[e.Col].UserData as ts_DataPersonal;

            if (stueck != null && person != null)
            {
               var repList = m_qm.GetQuali(person, stueck);
               string bodyText = string.Empty;
               if (repList != null)
               {
                  // One line per qualification: ability name, role and, when present, workgroup
                  // name.
                  bodyText = repList.JoinToString("\n", b =>
                  {
                     string line = (b.RepArt.Name).AddWithSpace(b.BesetzungStd.Rolle);
                     if (b.BesetzungStd.ABGruppe != null)
                        line = line.AddWithSpace(b.BesetzungStd.ABGruppe.Name);
                     return line;
                  });
               }
               else
               {
                  bodyText = " ";
               }

               // The tooltip is rebuilt on every cell entry, with the title holding the person's
               // full name and the production title separated by a tab.
               toolTip1.RemoveAll();
               toolTip1.ToolTipTitle = person.Vorname + " " + person.Nachname + "\t" + stueck.Titel;
               toolTip1.Active = true;

               toolTip1.SetToolTip(flxMatrix, bodyText);
            }
         }
         else
            toolTip1.Active = false;
      }

      private void lbAbilities_DrawItem(object sender, DrawItemEventArgs e)
      {
         // Index 0 holds the empty string, so rep is null there and the cursor row is drawn
         // instead.
         ts_DataRepArt rep = lbAbilities.Items[e.Index] as ts_DataRepArt;

         e.DrawBackground();

         if (rep != null)
         {
            // The color box is a square of the row height at x+66, just left of the abbreviation
            // at x+68; the name starts at x+2.
            Rectangle rectBack = new Rectangle(e.Bounds.X + 66, e.Bounds.Top + 1, e.Bounds.Height, e.Bounds.Height -3);
            if (rep.BackColor != Color.Transparent)
            {
               e.Graphics.FillRectangle(Brushes.LightGray, rectBack);
               rectBack.Inflate(-1, -1);
               e.Graphics.FillRectangle(new SolidBrush(rep.BackColor), rectBack);
            }

            e.Graphics.DrawString(rep.Name, Font, Brushes.Black, new RectangleF(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height));
            e.Graphics.DrawString(rep.Kuerzel, Font, Brushes.Black, new RectangleF(e.Bounds.X + 68, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height));

         }
         else
         {
            e.Graphics.DrawImage(ImageResources.Cursor, new Point(e.Bounds.X + 68, e.Bounds.Y + 2));
            // A line under the first row sets the cursor entry apart from the abilities.
            e.Graphics.DrawLine(new Pen(Color.Black), new Point(2, e.Bounds.Height - 1), new Point(e.Bounds.Width, e.Bounds.Height - 1));
            e.Graphics.DrawString(Resources.frmPersoQuali_Cursor, Font, Brushes.Black, new RectangleF(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height));
         }

         e.DrawFocusRectangle();
      }

      private void mnuiDetails_Click(object sender, EventArgs e)
      {
         // Without a loaded grid there are no qualifications to show.
         if (m_qm == null) return;

         frmQualiDetails f = new frmQualiDetails();

         // Person and production come from the grid's current cell.
         f.Person = flxMatrix.Cols[flxMatrix.Col].UserData as ts_DataPersonal;
         f.Stueck = flxMatrix.Rows[flxMatrix.Row].UserData as ts_DataStueck;

         f.Qualifikationen = m_qm.GetQuali(f.Person, f.Stueck);
         // The dialog allows editing only when the ability list is enabled, meaning the user has
         // write access.
         f.AllowEditing = lbAbilities.Enabled;

         f.ShowDialog();

         // After the dialog closes, its list is always written back to the manager and the cell is
         // redrawn from the stored state.
         m_qm.SetQuali(f.Person, f.Stueck, f.Qualifikationen);
         SetCellStyle(flxMatrix.Row, flxMatrix.Col, m_qm.GetQuali(f.Person, f.Stueck));
      }
      #endregion
   }
}
