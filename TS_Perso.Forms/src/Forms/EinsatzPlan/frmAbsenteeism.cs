/*
 * Shows and edits absences for one or more departments in a C1 FlexGrid: three fixed header rows
 * (month, week, day), a name column holding department and contract rows, optional sum and formula
 * columns, and one CellWidth-wide column per day starting at StartDate. The constructor builds
 * styles, the toolstrip, the department tree and the header columns. RedrawGrid later strips the
 * day columns and calls AddDays, which recreates them, rebuilds the merged week and month headers
 * in CreateGrid and reloads data. Edits start from a mouse-up, a context-menu click or the Delete
 * key, take the selected CellRange through SetAzTypeForRange or DeleteForRange, and end in
 * UpdateAllSums. HeaderColumnsCount and StartDate tie grid columns to days (column
 * HeaderColumnsCount is StartDate), and m_initializing holds back redraws until the view-loaded
 * event clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infragistics.Win.Misc;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Controls.Filter;
using Jalbeno.Core.Forms.FilterControls;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Popup;
using Jalbeno.Framework.Infragistics.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.EinsatzPlan.Summe;
using AppearanceBase = Infragistics.Win.AppearanceBase;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>
    /// Einsatzplan für mehrere Abteilungen
    /// </summary>
    public partial class frmAbsenteeism : ViewBase
    {
        #region const

        /// <summary>
        /// Popup für Summenauswahl
        /// </summary>
        private Popup m_sumsPopup;

        /// <summary>
        /// Breit einer Zelle im Tag
        /// </summary>
        private const int CellWidth = 17;

        /// <summary>
        /// Verwaltung der Styles des Grids für die AZTypen mit ihren Fontstyles
        /// </summary>
        private Dictionary<Tuple<ts_DataAZTypen, FontStyle>, CellStyle> m_azStyles;

        /// <summary>
        /// Verwaltung der Styles des Grids für die Hervorhebung
        /// </summary>
        private Dictionary<Color, CellStyle> m_colorStyles;

        /// <summary>
        /// Style für Überschriften an Feiertagen.
        /// </summary>
        private CellStyle m_holydayStyle;

        /// <summary>
        /// Controls für die Summenauswahl
        /// </summary>
        private ctrlSumCheckList m_ctrlSums;

        /// <summary>
        /// Verwaltung formulas to show
        /// </summary>
        private IEnumerable<IFormulaConfiguration> m_formulas;

        /// <summary>
        /// Init
        /// </summary>
        private bool m_initializing;

        /// <summary>
        /// Message-Service
        /// </summary>
        private readonly IMessageService m_messageService;

        /// <summary>
        /// Farben-Service.
        /// </summary>
        private readonly IColorService m_colorService;

        /// <summary>
        /// Style für Überschriften an Sonntagen.
        /// </summary>
        private CellStyle m_sundayStyle;

        /// <summary>
        /// Einstellungs-Service.
        /// </summary>
        private readonly ISettingsService m_settingsService;

        /// <summary>
        /// Userauswahl
        /// </summary>
        private ctrlDepartmentTreeView m_departmentTree;

        /// <summary>
        /// User-Einstellungen.
        /// </summary>
        private AbsenteeismScheduleUserSettings m_settings;

        /// <summary>
        /// Verwaltung der Dienstplanmanager
        /// </summary>
        private Dictionary<ts_DataDienstplanArten, DienstplanManager> m_managers;

        /// <summary>
        /// Style für Zellen, die nicht geändert werden können.
        /// </summary>
        private CellStyle m_darkGreyStyle;

        /// <summary>
        /// Security-Service.
        /// </summary>
        private readonly ISecurityService m_securityService;

        /// <summary>
        /// Ausfall-Manager.
        /// </summary>
        private readonly AbsenteeismManager m_absenteeismManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Everything after the design-mode check runs in a fixed order: settings before
        /// PrepareGrid reads visible sums, the department tree before CreateGrid asks for
        /// Departments, and the holiday and Sunday styles before day headers are written.
        /// </summary>
        public frmAbsenteeism(IMessageService messageService,
                              IColorService colorService,
                              ISecurityService securityService,
                              ISettingsService settingsService)
        {
            // Keeps RedrawGrid and the SizeChanged handler idle until frmAbsenteeism_Shown clears
            // the flag.
            m_initializing = true;
            PersonHeaderWidth = 150;
            SumHeaderWidth = 40;
            // Two means the name column plus one sum column; CreateGridHeader replaces this with
            // the count from the settings.
            HeaderColumnsCount = 2;
            InitializeComponent();

            // In design mode only the controls are built; services, settings and grid content are
            // skipped.
            if (DesignUtilities.InDesignMode)
                return;

            m_messageService = messageService;
            m_colorService = colorService;
            m_settingsService = settingsService;
            m_securityService = securityService;
            m_absenteeismManager = Dependency.Resolve<AbsenteeismManager>();

            // m_settings has to exist here, because CreateGridHeader inside PrepareGrid reads
            // VisibleSums and VisibleFormulas from it.
            LoadUserSettings();
            InitializePopup();
            InitializeToolStrip();
            InitializeShiftChooser();
            InitializeFlexGrid();
            // The holiday and Sunday styles created here are applied by SetDayHeaderCell during
            // CreateGrid below.
            InitializeCellStyles();
            PrepareGrid();
            // Inserts one column per day that fits the current width and moves StartDate back by
            // that count, since updateStartDate is false; with an empty picker StartDate begins at
            // now, so the first window ends the day before today.
            AddDays(ColCount, true);
            CreateGrid();
            gbRight.SetGroupBoxJalbenoStyle();
        }

        /// <summary>
        /// Initialisiert das <c>FlexGrid</c>.
        /// </summary>
        private void InitializeFlexGrid()
        {
            flexGridEx1.SetJalbenoStyle();
            flexGridEx1.SelectionMode = SelectionModeEnum.CellRange;
            // Fixed cells, which include the name, sum and header captions, are left-aligned;
            // GetOrAddColorStyle gives sum values their own right-aligned styles.
            flexGridEx1.Styles.Fixed.TextAlign = TextAlignEnum.LeftCenter;
            flexGridEx1.MouseDown += C1FlexGridExtensions.MouseDownSelection;
        }

        /// <summary>
        /// Initialisiert Grid-Styles.
        /// </summary>
        private void InitializeCellStyles()
        {
            // Both caches start empty and fill on demand, so each style is added to the grid once
            // per key and reused by later redraws.
            m_azStyles = new Dictionary<Tuple<ts_DataAZTypen, FontStyle>, CellStyle>();
            m_colorStyles = new Dictionary<Color, CellStyle>();
            // Based on the Fixed style so holiday day headers keep the header look and change only
            // the background.
            m_holydayStyle = flexGridEx1.Styles.Add("##holiday##", flexGridEx1.Styles.Fixed);
            m_holydayStyle.BackColor = m_colorService.GetSystemColor(SystemColorType.Weekend);
            m_sundayStyle = flexGridEx1.Styles.Add("##sunday##", flexGridEx1.Styles.Fixed);
            m_sundayStyle.BackColor = m_colorService.GetSystemColor(SystemColorType.Sunday);
        }

        /// <summary>
        /// Initialisiert <c>ctrlShiftChooser</c>.
        /// </summary>
        private void InitializeShiftChooser()
        {
            // The chooser starts with the form's cursor; ctrlShiftChoose_SelectedShiftChanged
            // later copies the chooser's cursor onto the grid.
            ctrlShiftChoose.CurrentCursor = Cursor;
            ctrlShiftChoose.EarliestShiftEnabled = false;
            ctrlShiftChoose.SelectedShiftChanged += ctrlShiftChoose_SelectedShiftChanged;
        }

        /// <summary>
        /// Initialisiert <c>ToolStrip</c>.
        /// </summary>
        private void InitializeToolStrip()
        {
            // Hosting dtpStart in a ToolStripControlHost moves the date picker from the form into
            // tsMenu.
            tsMenu.Items.Add(new ToolStripControlHost(dtpStart) { Margin = new Padding(3, 0, 3, 0) });
            tsbtnPrint.Image = ImageResources.GenericPrint;
            tsbtnSums.Image = ImageResources.Sum;
            tsbtnRefresh.Image = ImageResources.Refresh;
            m_departmentTree = new ctrlDepartmentTreeView();
            m_departmentTree.NoChecketItemsAsEmptyList = true;
            m_departmentTree.Fill(ts_Module.PERSO);
            // Selecting a node and closing the drop-down both call LoadDepartment, which reloads
            // rights, absence types and grid data.
            m_departmentTree.TreeViewAfterSelect += treeSelectionChange;
            m_departmentTree.Expand();
            ddtDepartments.Tree = m_departmentTree;
            ddtDepartments.DropDownClosed += treeSelectionChange;
        }

        /// <summary>
        /// Abteilung.
        /// </summary>
        [NotNull]
        public IList<ts_DataDienstplanArten> Departments
        {
            // The grid, the rights check and the sums all rely on the first entry of this list.
            get { return m_departmentTree.Departments; }
            set
            {
                // ShowText is called after a selection set from code, as in frmAbsenteeism_Load,
                // so the drop-down caption follows the new list.
                m_departmentTree.Departments = value;
                ddtDepartments.DropDownTreeNewControl.ShowText();
            }
        }

        /// <summary>
        /// Initializes the <c>SchedueContextMenuStrip</c>.
        /// </summary>
        /// <param name="azTypes">The absentee types.</param>
        private void InitializeContextMenu(IEnumerable<ts_DataAZTypen> azTypes)
        {
            // Rebuilt on each LoadDepartment call so the menu lists only the absence types of the
            // current department group.
            cmsSchedule.Items.Clear();
            // The delete item keeps a null Tag; cmsSchedule_ItemClicked treats any item without a
            // ts_DataAZTypen tag as delete.
            var deleteItem = cmsSchedule.Items.Add(frmAbsenteeism_SR.DeleteCaption);
            deleteItem.Tag = null;
            foreach (var azType in azTypes)
            {
                // Keyed with FontStyle.Regular, so GetOrAddShiftTypeStyle finds and reuses this
                // style for regular entries; the name here is the bare AZTNr, while that method
                // appends a font-style suffix.
                var tuple = Tuple.Create(azType, FontStyle.Regular);
                if (!m_azStyles.ContainsKey(tuple))
                {
                    var style = flexGridEx1.Styles.Add(azType.AZTNr.ToString(), flexGridEx1.Styles.Normal);
                    // Empty display colors fall back to a white background and black text.
                    style.BackColor = azType.BackColorDisplay.IsEmptyColor() ? Color.White : azType.BackColorDisplay;
                    style.ForeColor = azType.ForeColorDisplay.IsEmptyColor() ? Color.Black : azType.ForeColorDisplay;
                    m_azStyles.Add(tuple, style);
                }
                var item = cmsSchedule.Items.Add(azType.Name);
                item.Tag = azType;
            }
        }

        /// <summary>
        /// Initialisiert das Popup für die Summen.
        /// </summary>
        private void InitializePopup()
        {
            // The check list is created once, but each call wraps it in a new Popup.
            if (m_ctrlSums == null)
                m_ctrlSums = new ctrlSumCheckList {Height = 400, Width = 350};
            m_sumsPopup = new Popup(m_ctrlSums);
            // Closing the popup saves the settings and rebuilds the header columns.
            m_sumsPopup.Closed += m_sumsPopup_Closed;
        }

        /// <summary>
        /// Wie viele Tage können im Fenster angezeigt werden?
        /// </summary>
        private int ColCount
        {
            get
            {
                // Example: grid width 800 with the default two header columns gives HeaderWidth
                // 150 + 40 = 190, so (800 - 190 - 20) / 17 = 34 days by integer division.
                var w = flexGridEx1.Width - HeaderWidth - 20/*HW für Scrollbar*/;
                int numCols = w/CellWidth;
                // A grid narrower than its header gives a negative width; zero is returned so
                // callers never insert a negative number of columns.
                return numCols >= 0 ? numCols : 0;
            }
        }

        /// <summary>
        /// Startdatum.
        /// </summary>
        private DateTime StartDate
        {
            get
            {
                // An empty picker is filled with the current date and time on first read, so
                // reading StartDate can change dtpStart.
                if (dtpStart.Value == null)
                    dtpStart.Value = DateTime.Now;
                return dtpStart.Value.Value;
            }
            set { dtpStart.Value = value; }
        }

        /// <summary>
        /// Headerbreite: Die Breite der Fixed-Cols.
        /// </summary>
        private int HeaderWidth
        {
            // Every header column except the name column counts as SumHeaderWidth: with three sums
            // and one formula HeaderColumnsCount is 5 and the width is 150 + 40 * 4 = 310.
            get { return PersonHeaderWidth + SumHeaderWidth * (HeaderColumnsCount - 1); }
        }

        /// <summary>
        /// Anzahl der Spalten links.
        /// </summary>
        private int HeaderColumnsCount { get; set; }

        /// <summary>
        /// Header-Breite für die Namensspalte.
        /// </summary>
        private int PersonHeaderWidth { get; set; }

        /// <summary>
        /// Header-Breite für die Summenspalten.
        /// </summary>
        private int SumHeaderWidth { get; set; }
        
        #endregion

        #region private implementation

        #region Grid

        /// <summary>
        /// Fügt Tage vor oder nach dem aktuell angezeigten Zeitfenster ein.
        /// </summary>
        /// <param name="count">Anzahl der Tage, die einzufügen sind.</param>
        /// <param name="start">true, wenn am Anfang eingefügt wird.</param>
        private void AddDays(int count, bool start, bool updateStartDate = false)
        {
            // Week and month merges are tied to column positions, so they are dropped here and
            // rebuilt by CreateGrid below.
            flexGridEx1.MergedRanges.Clear();
            int colIndex = HeaderColumnsCount;
            if (start)
            {
                // Going back: new day columns are inserted in front of the first day column.
                flexGridEx1.Cols.InsertRange(colIndex, count);
                // When the window already had its full width, count columns are removed again so
                // the total returns to what it was before the insert.
                if (flexGridEx1.Cols.Count > ColCount + HeaderColumnsCount)
                    flexGridEx1.Cols.RemoveRange(flexGridEx1.Cols.Count - count - HeaderColumnsCount, count);
                // updateStartDate true, as passed by RedrawGrid, leaves StartDate as it is and
                // only rebuilds the columns.
                if (!updateStartDate)
                    StartDate = StartDate.AddDays(-count);
            }
            else
            {
                // Going forward: new day columns are appended at the right.
                flexGridEx1.Cols.Add(count);
                if (flexGridEx1.Cols.Count > ColCount + HeaderColumnsCount)
                    flexGridEx1.Cols.RemoveRange(HeaderColumnsCount, count);
                if (!updateStartDate)
                    StartDate = StartDate.AddDays(count);
            }

            // Rewrites day, week and month headers for the new StartDate before the data is
            // reloaded.
            CreateGrid();
            LoadData(0, ColCount - HeaderColumnsCount, true);
        }

        /// <summary>
        /// Creates the Header-Coumns for Formula and Sum-Columns.
        /// </summary>
        private void CreateGridHeader()
        {
            // Both lists are materialized once so the count and the loops below see the same
            // items.
            var sums = m_settings.VisibleSums.ToList();
            
            var formulas = m_settings.VisibleFormulas.ToList();
            // One name column plus one per visible sum and formula; PrepareGrid uses this value
            // for Cols.Fixed.
            HeaderColumnsCount = sums.Count + 1 + formulas.Count;

            foreach (var sum in sums)
            {
                // Every column is inserted at index 1, pushing earlier ones right: sums A, B and
                // formula F end up as name, F, B, A.
                var column = flexGridEx1.Cols.Insert(1);
                column.Width = SumHeaderWidth;
                column.AllowResizing = false;
                // UpdateSums tells sum columns from formula columns by testing this UserData for
                // IFormulaConfiguration.
                column.UserData = sum;
                // Row 2 is the day row, so the column label sits level with the day numbers.
                flexGridEx1.SetData(2, column.Index, sum.ConvertToString());
            }

            foreach (var formula in formulas)
            {
                var column = flexGridEx1.Cols.Insert(1);
                column.Width = SumHeaderWidth;
                column.AllowResizing = false;
                column.UserData = formula;
                flexGridEx1.SetData(2, column.Index, formula.Code);
            }
        }

        /// <summary>
        /// Erzeugt das Grid.
        /// </summary>
        private void CreateGrid()
        {
            // kwLast and monthLast at -1 mean no week or month has been seen yet, so nothing is
            // closed at the first day column.
            int startColWeek = HeaderColumnsCount;
            int startColMonth = HeaderColumnsCount;
            int kwLast = -1;
            int monthLast = -1;
            List<CellRange> ranges = new List<CellRange>();
            for (int colIndex = HeaderColumnsCount; colIndex < flexGridEx1.Cols.Count; colIndex++)
            {
                var col = flexGridEx1.Cols[colIndex];
                // Day columns are fixed at CellWidth and cannot be resized, leaving the name
                // column as the only one whose width RedrawGrid reads back.
                col.Width = CellWidth;
                col.AllowResizing = false;
                col.AllowSorting = false;
                col.AllowDragging = false;
                col.AllowEditing = false;

                // Column HeaderColumnsCount is StartDate itself, the next column the following
                // day, and so on.
                var cellDate = StartDate.AddDays(colIndex - HeaderColumnsCount);
                // The current column is passed as the end; the helpers close the previous range at
                // end - 1 when the week or month changes.
                int currentStartColWeek = colIndex;
                int currentStartColMonth = colIndex;

                SetDayHeaderCell(colIndex, cellDate);
                SetWeekHeaderCell(ref startColWeek, currentStartColWeek, ref kwLast, ranges, colIndex, cellDate);
                SetMonthHeaderCell(ref startColMonth, currentStartColMonth, ref monthLast, ranges, colIndex, cellDate);
            }
            // Ranges are collected during the loop and merged once at the end.
            MergeRanges(ranges);
        }

        /// <summary>
        /// Set Month Header
        /// </summary>
        private void SetMonthHeaderCell(ref int startColMonth, int endColMonth, ref int monthLast, List<CellRange> ranges, int colIndex, DateTime cellDate)
        {
            int month = cellDate.Month;
            // A new month closes the previous month's range, labelled with the month before
            // cellDate in the culture's year-month pattern "Y".
            if (month != monthLast && monthLast != -1)
            {
                ranges.Add(AddRange(ref startColMonth, endColMonth - 1, cellDate.AddMonths(-1).ToString("Y"), 0));
            }
            else if (colIndex == flexGridEx1.Cols.Count - 1)
            {
                // At the last column the running range is closed through that column when no month
                // change happened there.
                ranges.Add(AddRange(ref startColMonth, colIndex, cellDate.ToString("Y"), 0));
            }
            // Months up to and including the first department's MAYearMonth get a lock image in
            // the month row.
            if (Departments.Any() && Departments.First().MAYearMonth >= new YearMonth(cellDate))
            {
                flexGridEx1.SetCellImage(0, colIndex, ImageResources.Lock);
            } 
            monthLast = month;
        }

        /// <summary>
        /// Set Week Header
        /// </summary>
        private void SetWeekHeaderCell(ref int startColWeek, int endColWeek, ref int kwLast, List<CellRange> ranges, int colIndex, DateTime cellDate)
        {
            // Example: if day columns 2 to 4 fall in one week and column 5 in the next, at column
            // 5 the range row 1, columns 2 to 4 gets the earlier week number and startColWeek
            // moves to 5.
            int calendarWeek = cellDate.GetKWfromDate();
            if (calendarWeek != kwLast && kwLast != -1)
            {
                // AddRange also stores the week number as UserData of the range's first cell;
                // flexGridEx1_OwnerDrawCell draws the red week separator wherever row 1 has
                // UserData.
                ranges.Add(AddRange(ref startColWeek, endColWeek - 1, kwLast, 1));
            }
            else if (colIndex == flexGridEx1.Cols.Count - 1)
            {
                ranges.Add(AddRange(ref startColWeek, colIndex, kwLast, 1));
            }
            kwLast = calendarWeek;
        }

        /// <summary>
        /// Set Day Header
        /// </summary>
        private void SetDayHeaderCell(int colIndex, DateTime cellDate)
        {
            // A holiday on a Sunday gets the holiday style, because the holiday check comes first.
            if (ts_evt.BasicCache.IsHoliday(cellDate))
                flexGridEx1.SetCellStyle(2, colIndex, m_holydayStyle);
            else if (cellDate.DayOfWeek == DayOfWeek.Sunday)
                flexGridEx1.SetCellStyle(2, colIndex, m_sundayStyle);
            // Only the day of the month is shown; week and month come from the merged rows above.
            flexGridEx1.SetData(2, colIndex, cellDate.Day);
        }

        /// <summary>
        /// Mergt mehrere Zellen und gibt seine CellRange wieder zurück.
        /// </summary>
        /// <param name="startCol">Index der linken Spalte</param>
        /// <param name="endCol">Index der rechten Spalte</param>
        /// <param name="value">Inhalt mit dem die Zelle gefüllt wird.</param>
        /// <param name="row">Index der Zeile</param>
        private CellRange AddRange(ref int startCol, int endCol, object value, int row)
        {
            // Value and UserData go into the leftmost cell only; the merge spreads the value over
            // the range.
            flexGridEx1.SetData(row, startCol, value);
            flexGridEx1.SetUserData(row, startCol, value);
            var range = flexGridEx1.GetCellRange(row, startCol, row, endCol);
            // Advances the caller's start so the next range begins right after this one.
            startCol = endCol + 1;
            return range;
        }

        /// <summary>
        /// Merges Ranges.
        /// </summary>
        /// <param name="ranges">Ranges</param>
        private void MergeRanges(IEnumerable<CellRange> ranges)
        {
            foreach (var range in ranges)
            {
                flexGridEx1.MergedRanges.Add(range);
            }
            // With Custom merging only the ranges in MergedRanges are merged, which also covers
            // the department rows added by FillGrid.
            flexGridEx1.AllowMerging = AllowMergingEnum.Custom;
        }

        #endregion

        #region grid content

        /// <summary>
        /// Prepares the grid for use.
        /// </summary>
        private void PrepareGrid()
        {
            // Drops all rows and columns so the header columns can be rebuilt from scratch, as
            // after a change in the sum selection.
            flexGridEx1.Cols.Count = 0;
            flexGridEx1.Rows.Count = 0;
            flexGridEx1.MergedRanges.Clear();

            // A Fixed-style clone with silver text, used by flexGridEx1_OwnerDrawCell for locked
            // days.
            m_darkGreyStyle = flexGridEx1.Styles.Fixed.Clone();
            m_darkGreyStyle.ForeColor = Color.Silver;

            var col = flexGridEx1.Cols.Add("##Header##", string.Empty, typeof(string));
            // Column 0 carries the tree outline, with department rows at node level 1 and contract
            // rows at level 2.
            flexGridEx1.Tree.Column = col.Index;
            col.Width = PersonHeaderWidth;
            // The three header rows must exist before CreateGridHeader writes its captions into
            // row 2.
            flexGridEx1.Rows.Add(3);
            CreateGridHeader();
            // Fixed rows and columns are set after CreateGridHeader, once HeaderColumnsCount has
            // its final value.
            flexGridEx1.Rows.Fixed = 3;
            flexGridEx1.Cols.Fixed = HeaderColumnsCount;
            flexGridEx1.SetData(0, 0, frmAbsenteeism_SR.MonthCaption);
            // Row heights follow the navigation buttons: the big buttons step a month, the middle
            // ones a week, the small ones a day, matching the month, week and day rows.
            flexGridEx1.Rows[0].Height = btnBackBig.Height - 1;
            flexGridEx1.SetData(1, 0, frmAbsenteeism_SR.WeekCaption);
            flexGridEx1.Rows[1].Height = btnBackMiddle.Height - 1;
            flexGridEx1.SetData(2, 0, frmAbsenteeism_SR.DayCaption);
            flexGridEx1.Rows[2].Height = btnBackSmall.Height - 1;
        }

        /// <summary>
        /// Builds a manager for one department and loads the period with the work-plan entry types,
        /// the Monday that GetNextWeekday returns from the period start, the given sum flags and
        /// m_formulas.
        /// </summary>
        private DienstplanManager GetManager(ts_DataDienstplanArten department, Zeitraum period, eSum sums)
        {
            var manager = new DienstplanManager(department);
            manager.LoadData(period,
                ts_DataDienstplanEintragArt_C.GetArbeitsplan(),
                period.Start.GetNextWeekday(DayOfWeek.Monday),
                sums,
                m_formulas);
            return manager;
        }

        /// <summary>
        /// Lädt die Daten und stellt sie in das Grid.
        /// </summary>
        /// <param name="start">Startwert (z.B.: 0)</param>
        /// <param name="count">Anzahl der Elemente, die geladen werden sollen (z.B.: 31)</param>
        /// <param name="forceNew">Flag for try to save old informations or to override old data</param>
        /// <param name="dm">Die <c>DienstplanManager</c>.</param>
        private void FillGrid(int start, int count, bool forceNew, params DienstplanManager[] dm)
        {
            // forceNew cuts the grid back to its header rows and adds, per manager, one department
            // row plus one row per contract; otherwise existing rows are overwritten in place.
            if (forceNew)
                flexGridEx1.Rows.Count = 3;
            var startRow = flexGridEx1.Rows.Fixed;
            var col = start;
            foreach (var departments in dm)
            {
                var contractsPerso = departments.ContractsPerso.Array.ToList();
                if (forceNew)
                    flexGridEx1.Rows.Add(contractsPerso.Count + 1);
                // The first row of each block shows the department name, becomes a level-1 node
                // and is merged across all columns.
                flexGridEx1.SetData(startRow, 0, departments.Department.Name);
                flexGridEx1.Rows[startRow].IsNode = true;
                flexGridEx1.Rows[startRow].Node.Level = 1;
                flexGridEx1.MergedRanges.Add(flexGridEx1.GetCellRange(startRow, 0, startRow, flexGridEx1.Cols.Count-1));
                startRow++;
                foreach (var contactPerso in contractsPerso)
                {
                    var row = departments.GetDutyRosterRow(contactPerso.Vertrag);

                    // Entries are written from offset start onward, one per day column.
                    foreach (ts_DataDienstplanEintrag entry in (IEnumerable<ts_DataDienstplanEintrag>)row)
                    {
                        WriteToCell(startRow, col, entry);
                        // Writing stops after the offset reaches count + HeaderColumnsCount - 1,
                        // so with start 0 at most count + HeaderColumnsCount entries are written
                        // per contract.
                        if (col >= count + HeaderColumnsCount - 1)
                            break;
                        col++;
                    }
                    // The contract stored as column 0 UserData is how the other methods find a
                    // row's contract; rows without one are treated as headers.
                    flexGridEx1.SetData(startRow, 0, contactPerso.Vertrag.PersonName);
                    flexGridEx1.SetUserData(startRow, 0, contactPerso);
                    flexGridEx1.Rows[startRow].IsNode = true;
                    flexGridEx1.Rows[startRow].Node.Level = 2;
                    // Must follow SetUserData above, since UpdateSums reads the contract back from
                    // column 0.
                    UpdateSums(departments, startRow);
                    col = start;
                    startRow++;
                }
            }

            // Visibility of all sum and formula columns depends only on the DPPrivat print
            // permission of the first selected department.
            var department = Departments.First();
            var showSums = department.PrintPermission.IsFlaggedWith(DienstplanArtenPermission.DPPrivat);
            for (var i = 1; i < HeaderColumnsCount; i++)
                flexGridEx1.Cols[i].Visible = showSums;
        }

        /// <summary>
        /// Setzt die Zelle.
        /// </summary>
        /// <param name="r">Reihe</param>
        /// <param name="c">Spalte</param>
        /// <param name="entry">DZE</param>
        private void WriteToCell(int r, int c, ts_DataDienstplanEintrag entry)
        {
            // A null entry, or one with neither absence types nor working time, shows an empty
            // cell in the Normal style.
            string text = string.Empty;
            CellStyle style = flexGridEx1.Styles.Normal;
            if (entry != null)
            {
                if (entry.HasArbeitszeitTypen())
                {
                    var shifts = entry.GetWorkShifts();
                    // Each shift shows its absence type's short code, or "*" when it has none,
                    // joined with "|": two shifts, the first with code X and the second without,
                    // give "X|*".
                    text = shifts.JoinToString("|", ws => ws.AbsentShift == null ? "*" : ws.AbsentShift.KurzBez);
                    // First throws when no shift has an absence type, so this branch depends on
                    // HasArbeitszeitTypen meaning at least one shift has one.
                    var shift = shifts.First(ws => ws.AbsentShift != null);
                    style = GetOrAddShiftTypeStyle(shift);
                }
                else if (entry.HasArbeitszeit())
                {
                    // Working time without an absence type shows "*" in the Normal style.
                    text = "*";
                }
            }

            // c is an offset from the first day column; the header columns are added here, so
            // callers pass day offsets, not grid columns.
            flexGridEx1.SetCellStyle(r, c + HeaderColumnsCount, style);
            flexGridEx1.SetData(r, c + HeaderColumnsCount, text);
            // The entry is kept as cell UserData so SetAzTypeForRange and DeleteForRange can pick
            // it up again.
            flexGridEx1.SetUserData(r, c + HeaderColumnsCount, entry);
        }
        
        /// <summary>
        /// Findet oder erzeugt einen Grid-Style für eine Schicht.
        /// </summary>
        /// <param name="shift">Schicht.</param>
        /// <returns>CellStyle</returns>
        private CellStyle GetOrAddShiftTypeStyle([NotNull]WorkShift shift)
        {
            // The key combines absence type and font style, so one type shown bold and regular
            // gets two styles.
            var tuple = Tuple.Create(shift.AbsentShift, shift.FontStyle);
            CellStyle style;
            if (!m_azStyles.TryGetValue(tuple, out style))
            {
                // Example: AZTNr 12 with FontStyle.Bold, whose numeric value is 1, gives the style
                // name "12_1"; the invariant culture keeps the number format independent of
                // regional settings.
                var styleName = tuple.Item1.AZTNr.ToString(System.Globalization.CultureInfo.InvariantCulture) + "_" + tuple.Item2.ToString("D");
                style = flexGridEx1.Styles.Add(styleName, flexGridEx1.Styles.Normal);
                style.Font = new Font(style.Font, tuple.Item2);
                style.BackColor = tuple.Item1.BackColorDisplay.IsEmptyColor() ? Color.White : tuple.Item1.BackColorDisplay;
                style.ForeColor = tuple.Item1.ForeColorDisplay.IsEmptyColor() ? Color.Black : tuple.Item1.ForeColorDisplay;
                m_azStyles.Add(tuple, style);
            }
            return style;
        }

        /// <summary>
        /// Berechnet und schreibt die Summen.
        /// </summary>
        /// <param name="dm">Der <c>DienstplanManager</c>.</param>
        /// <param name="rowIndex">RowIndex des Grids.</param>
        private void UpdateSums(DienstplanManager dm, int rowIndex)
        {
            // Without DPPrivat the sum cells are left as they are.
            if (!Departments.First().PrintPermission.IsFlaggedWith(DienstplanArtenPermission.DPPrivat))
                return;
            // Department and header rows carry no contract and are skipped.
            var cps = flexGridEx1.GetUserData(rowIndex, 0) as ts_DataPersContractPerso;
            if (cps == null)
                return;
            var row = dm.GetDutyRosterRow(cps.Vertrag);
            // Columns 1 to HeaderColumnsCount - 1 are the sum and formula columns built by
            // CreateGridHeader.
            for (int colIndex = 1; colIndex < HeaderColumnsCount; colIndex++)
            {
                var formula = flexGridEx1.Cols[colIndex].UserData as IFormulaConfiguration;
                if (formula != null)
                {
                    // The column's formula is matched by FormulaConfigurationId against
                    // m_formulas; without a match the cell keeps its old value.
                    var formulaConfiguration = m_formulas.FirstOrDefault(f => f.FormulaConfigurationId == formula.FormulaConfigurationId);
                    if (formulaConfiguration != null)
                    {
                        var sum = row.GetFormulaSum(formulaConfiguration);
                        // "0.##;0.##;#" shows up to two decimals, drops the minus sign for
                        // negatives and prints nothing for zero: 7.5 gives "7.5", -3.25 gives
                        // "3.25", 0 gives an empty cell.
                        flexGridEx1.SetData(rowIndex, colIndex, sum.Sum.ToString("0.##;0.##;#"));
                        flexGridEx1.SetUserData(rowIndex, colIndex, sum);
                        flexGridEx1.SetCellStyle(rowIndex, colIndex, GetOrAddColorStyle(sum.Color));
                    }
                }
                else
                {
                    // Any column that is not a formula column is taken to hold an eSum in
                    // UserData; eSum.None leaves the cell untouched.
                    var summe = (eSum)flexGridEx1.Cols[colIndex].UserData;
                    if (summe != eSum.None)
                    {
                        var sum = row.GetSum(summe);
                        flexGridEx1.SetData(rowIndex, colIndex, sum.Sum.ToString("0.##;0.##;#"));
                        flexGridEx1.SetUserData(rowIndex, colIndex, sum);
                        flexGridEx1.SetCellStyle(rowIndex, colIndex, GetOrAddColorStyle(sum.Color));
                    }
                }
            }
        }

        /// <summary>
        /// Holt oder fügt einen passenden <c>CellStyle</c> zur Übergabe an.
        /// </summary>
        /// <param name="color">Farbe</param>
        private CellStyle GetOrAddColorStyle(Color color)
        {
            // Sums without a color use black, so all of them share one style.
            if (color.IsEmpty)
                color = Color.Black;
            CellStyle style;
            if (!m_colorStyles.TryGetValue(color, out style))
            {
                // Based on the Fixed style so sum cells keep the header look; the style name is
                // the color's ToString text.
                style = flexGridEx1.Styles.Add(color.ToString(), flexGridEx1.Styles.Fixed);
                style.ForeColor = color;
                style.TextAlign = TextAlignEnum.RightCenter;
                m_colorStyles.Add(color, style);
            }
            return style;
        }

        /// <summary>
        /// Zeichnet das Grid neu.
        /// </summary>
        private void RedrawGrid()
        {
            // Nothing is rebuilt before the view is loaded or when not even one day fits.
            if (m_initializing
                || ColCount <= 0)
                return;
            // Keeps a name column width the user has resized, so HeaderWidth and ColCount use the
            // new width.
            PersonHeaderWidth = flexGridEx1.Cols.Count > 1 ? flexGridEx1.Cols[0].Width : PersonHeaderWidth;
            // Content rows, day columns and merges are removed while header rows and columns stay;
            // a new sum selection therefore needs PrepareGrid first.
            flexGridEx1.Rows.Count = 3;
            flexGridEx1.Cols.Count = HeaderColumnsCount;
            flexGridEx1.MergedRanges.Clear();
            // Refills the window from the unchanged StartDate, since updateStartDate is true.
            AddDays(ColCount, true, true);
        }

        #endregion

        #region actions

        /// <summary>
        /// Setzt den AZTyp für einen markierten Bereich.
        /// </summary>
        /// <param name="azType">AZTyp.</param>
        /// <param name="range">Bereich der zu setzen ist.</param>
        private void SetAzTypeForRange(ts_DataAZTypen azType, CellRange range)
        {
            // CheckRangeBeforeAction can veto the action and may move range.c1; it changes only
            // this method's copy of the selection.
            if (!m_absenteeismManager.CheckRangeBeforeAction(ref range.c1, range.c2, range.r1, range.r2, Departments.First(), StartDate))
                return;
            // Grid columns become dates through StartDate: with HeaderColumnsCount 2, column 5 is
            // StartDate plus 3 days.
            var period = new Zeitraum(StartDate.AddDays(range.c1 - HeaderColumnsCount), StartDate.AddDays(range.c2 - HeaderColumnsCount));
            // Failed saves are collected per contract and day and reported in one warning after
            // the loop.
            var entriesNotSaved = new Dictionary<Tuple<ts_DataPersContractPerso, DateTime>, string>();
            for (var r = range.r1; r <= range.r2; r++)
            {
                var cps = flexGridEx1.GetUserData(r, 0) as ts_DataPersContractPerso;
                if (cps == null)
                    continue;
                // Each row uses the manager of its contract's department, so a selection spanning
                // departments is handled row by row.
                var dm = m_managers[cps.Arbeitsbereich.DienstplanArten];
                
                // Day offset from the first day column; it advances on every path, skips included,
                // so it stays aligned with day.
                var currentRangeColumn = range.c1 - HeaderColumnsCount;
                foreach (var day in period.Days)
                {
                    // Locked days, the same ones OwnerDrawCell greys out, are left unchanged.
                    if (dm.IsLocked(day, cps.Vertrag))
                    {
                        currentRangeColumn++;
                        continue;
                    }
                    var entry = flexGridEx1.GetUserData(r,  currentRangeColumn + HeaderColumnsCount) as ts_DataDienstplanEintrag;
                    if (entry == null)
                    {
                        // An empty cell gets its entry from the manager with true as third
                        // argument; if that still returns null the day is skipped.
                        entry = dm.GetDienstplanEintrag(cps.Vertrag, day, true);
                        if (entry == null)
                        {
                            currentRangeColumn++;
                            continue;
                        }
                    }
                    // The absence type goes into the early shift and the late and night shifts are
                    // cleared, so the day holds only this type.
                    entry.SetAzTyp(ts_Schicht.eFrueh, azType);
                    //Erstmal alle Schichten löschen, da es nur ein einfacher AZ-Typ ohne weitere Infos von Schichten ist.
                    entry.GetWorkShift(ts_Schicht.eSpaet).ClearShift();
                    entry.GetWorkShift(ts_Schicht.eNacht).ClearShift();

                    string message;
                    // Only saved entries are redrawn; after a failed save the cell keeps showing
                    // its old content.
                    if (!entry.Save(out message))
                        entriesNotSaved.Add(new Tuple<ts_DataPersContractPerso, DateTime>(cps, day), message);
                    else
                        WriteToCell(r, currentRangeColumn, entry);
                    currentRangeColumn++;
                }
            }
            // Each line reads person name, short date and save message; the warning is shown only
            // when at least one save failed.
            var warnings = entriesNotSaved.JoinToString(Environment.NewLine, pair => string.Format("{0} {1}: {2}", pair.Key.Item1.Vertrag.PersonName, pair.Key.Item2.ToShortDateString(), pair.Value));
            if (warnings.Length > 0)
                m_messageService.ShowWarning(warnings);
        }

        /// <summary>
        /// Deletes the cell content and data for a selected area.
        /// </summary>
        /// <param name="range">Bereich der zu löschen ist.</param>
        private void DeleteForRange(CellRange range)
        {
            // Same veto and column adjustment as in SetAzTypeForRange.
            if (!m_absenteeismManager.CheckRangeBeforeAction(ref range.c1, range.c2, range.r1, range.r2, Departments.First(), StartDate))
                return;
            for (var r = range.r1; r <= range.r2; r++)
            {
                var cps = flexGridEx1.GetUserData(r, 0) as ts_DataPersContractPerso;
                if (cps == null)
                    continue;
                var dm = m_managers[cps.Arbeitsbereich.DienstplanArten];
                // Here c is a grid column, so both the date and WriteToCell subtract
                // HeaderColumnsCount.
                for (var c = range.c1; c <= range.c2; c++)
                {
                    if (dm.IsLocked(StartDate.AddDays(c - HeaderColumnsCount), cps.Vertrag))
                        continue;
                    var entry = flexGridEx1.GetUserData(r, c) as ts_DataDienstplanEintrag;
                    if (entry != null)
                    {
                        // Only existing entries are deleted, but the cell is cleared either way.
                        entry.Delete();
                    }
                    WriteToCell(r, c - HeaderColumnsCount, null);
                }
            }
        }

        /// <summary>
        /// Markiertes Array.
        /// </summary>
        private CellRange GetSelectedCellRange()
        {
            return flexGridEx1.Selection;
        }

        /// <summary>
        /// Setzt den AZ-Typ für den momentan selektierten Bereich.
        /// </summary>
        /// <param name="azType">AZ-Typ.</param>
        private void SetShiftTypeForSelectedRange(ts_DataAZTypen azType)
        {
            var cellRange = GetSelectedCellRange();
            SetAzTypeForRange(azType, cellRange);
            // Sums are recalculated because entries in the range have changed.
            UpdateAllSums();
        }

        /// <summary>
        /// Löscht den Inhalt des markierten Bereichs.
        /// </summary>
        private void DeleteSelectedRange()
        {
            var cellRange = GetSelectedCellRange();
            DeleteForRange(cellRange);
            UpdateAllSums();
        }

        /// <summary>
        /// Aktualisiert die Summen/Formeln neu
        /// </summary>
        private void UpdateAllSums()
        {
            // Covers ColCount days from StartDate, the visible window.
            var period = new Zeitraum(StartDate, StartDate.AddDays(ColCount));
            var showSums = Departments.First().PrintPermission.IsFlaggedWith(DienstplanArtenPermission.DPPrivat);
            // Without DPPrivat no sum flags and no formulas are loaded, and the columns are hidden
            // at the end.
            var sums = showSums ? m_absenteeismManager.GetSumsToShowFlag(m_settings.VisibleSums) : 0;
            var formulas = showSums ? m_settings.VisibleFormulas : Enumerable.Empty<IFormulaConfiguration>();
            DienstplanManager lastManager = null;
            // Starts at StartRow, the row after the first department row.
            for (int rowIndex = StartRow; rowIndex < flexGridEx1.Rows.Count; rowIndex++)
            {
                var cps = flexGridEx1.GetUserData(rowIndex, 0) as ts_DataPersContractPerso;
                var department = cps != null ? cps.Arbeitsbereich.DienstplanArten : null;
                // A new manager is loaded only when the department differs from the previous
                // contract row's; FillGrid groups rows by department, so each block loads once.
                if (department != null && (lastManager == null || lastManager.Department != department))
                {
                    lastManager = new DienstplanManager(department);
                    lastManager.LoadData(period,
                        ts_DataDienstplanEintragArt_C.GetArbeitsplan(),
                        period.Start.GetNextWeekday(DayOfWeek.Monday),
                        sums,
                        formulas);
                }
                // Rows without a contract reuse the last manager, and UpdateSums returns early for
                // them.
                if (lastManager != null)
                {
                    UpdateSums(lastManager, rowIndex);
                }
            }
            // Same visibility rule as at the end of FillGrid, over columns 1 to HeaderColumnsCount
            // - 1.
            for (int i = 0; i < HeaderColumnsCount - 1; i++)
                flexGridEx1.Cols[1 + i].Visible = showSums;
        }

        #endregion

        #endregion

        #region private properties

        /// <summary>
        /// Gibt den Index der ersten datenhaltigen Zeile wieder.
        /// </summary>
        private int StartRow
        {
            // Rows 0 to 2 are the header and the next row is the first department row, so this is
            // the first contract row of that department.
            get { return flexGridEx1.Rows.Fixed + 1; }
        }
        
        #endregion

        #region events

        private void ctrlShiftChoose_SelectedShiftChanged(object sender, EventArgs e)
        {
            // Mirrors the chooser's cursor on the grid whenever the selected shift changes.
            flexGridEx1.Cursor = ctrlShiftChoose.CurrentCursor;
        }

        private void m_sumsPopup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Unchecking raises tsbtnSums_CheckedChanged, whose else branch calls Close on the
            // popup.
            tsbtnSums.Checked = false;
            // Settings are saved before PrepareGrid so the header columns follow the new
            // selection; RedrawGrid then reloads days and data.
            SaveUserSettings();
            PrepareGrid();
            RedrawGrid();
        }

        private void tsbtnSums_CheckedChanged(object sender, EventArgs e)
        {
            if (tsbtnSums.Checked)
            {
                if (Departments == null)
                    return;
                // Screen position of the button's lower-left corner, so the popup opens right
                // under the button.
                Point p = tsMenu.PointToScreen(tsbtnSums.Bounds.Location);
                p.Y += tsbtnSums.Bounds.Height;
                // The check list is refilled from the saved settings each time the popup opens.
                var sums = m_settings.Sums.Select(s => new FormulaSelectionSum(s.Key, s.Value));
                var formulas = m_settings.Formulas.Select(f => new FormulaSelectionFormula(f.Key, f.Value));
                m_ctrlSums.FormulaSelections = sums.OfType<IFormulaSelection>().Concat(formulas);
                m_sumsPopup.Show(p);
            }
            else
            {
                m_sumsPopup.Close();
            }
        }

        private void flexGridEx1_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release with departments set applies an edit, and the range
            // dragged with the mouse is what gets changed.
            if (e.Button != MouseButtons.Left
                || Departments == null)
                return;
            // In EditMode.None the mouse-up leaves the data alone.
            if (ctrlShiftChoose.CurrentEditMode == ctrlShiftChoose.EditMode.ShiftType)
            {
                SetShiftTypeForSelectedRange(ctrlShiftChoose.ShiftType);
            }
            else if (ctrlShiftChoose.CurrentEditMode == ctrlShiftChoose.EditMode.Delete)
            {
                DeleteSelectedRange();
            }
        }

        private void flexGridEx1_SizeChanged(object sender, EventArgs e)
        {
            // A new width changes ColCount and so the number of day columns.
            if (!m_initializing)
                RedrawGrid();
        }

        private void treeSelectionChange(object sender, EventArgs e)
        {
            LoadDepartment();
        }
        /// <summary>
        /// Lädt die Daten von der/den Abteilung(en) und zeichnet das Grid neu.
        /// </summary>
        private void LoadDepartment()
        {
            var firstDepartemnt = Departments.FirstOrDefault();
            // Printing needs at least one department.
            tsbtnPrint.Enabled = firstDepartemnt != null;
            // Rights are checked only for the first department's group and must equal
            // GroupRight.Edit.
            var hasRights = firstDepartemnt != null && (m_securityService.GetGroupRight(firstDepartemnt.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.eDienstplaeneBearbeiten) == GroupRight.Edit);
            if (!hasRights)
            {
                // Without rights the grid loses its context menu and the chooser is set to None
                // and disabled, so neither menu nor mouse-up edits.
                flexGridEx1.ContextMenuStrip = null;
                ctrlShiftChoose.CurrentEditMode = ctrlShiftChoose.EditMode.None;
                ctrlShiftChoose.Enabled = false;
            }
            else
            {
                flexGridEx1.ContextMenuStrip = cmsSchedule;
                ctrlShiftChoose.Enabled = true;
            }
            if (firstDepartemnt != null)
            {
                // Keeps only absence types that are not working hours and belong to the first
                // department's group or to group 0.
                var allAzTypes = ts_evt.BasicCache.GetData_C<ts_DataAZTypen_C>(ts_BasicData.AbsenceTypes);
                var relevantAzTypes =
                    allAzTypes.Where(
                        azt => !azt.IsWorkingHour && (azt.DPGruppenID == firstDepartemnt.GruppeID || azt.DPGruppenID == 0));

                // relevantAzTypes is a deferred query, enumerated separately by both calls.
                InitializeContextMenu(relevantAzTypes);
                ctrlShiftChoose.AddShiftTypeEntries(relevantAzTypes);
                RedrawGrid();
            }
            else
            {
                // With no department the grid is cut back to its header rows and columns.
                flexGridEx1.Rows.Count = 3;
                flexGridEx1.Cols.Count = HeaderColumnsCount;
                flexGridEx1.MergedRanges.Clear();
            }
        }

        private void btnForwardBig_Click(object sender, EventArgs e)
        {
            // A month step is the span from one month before StartDate to StartDate: a start on
            // the 15th after a 31-day month gives 31 days.
            var days = StartDate - StartDate.AddMonths(-1);
            AddDays(days.Days, false);
        }

        private void btnForwardMiddle_Click(object sender, EventArgs e)
        {
            AddDays(7, false);
        }

        private void btnForwardSmall_Click(object sender, EventArgs e)
        {
            AddDays(1, false);
        }

        private void btnBackBig_Click(object sender, EventArgs e)
        {
            // Also uses the length of the month before StartDate, as the forward step does.
            var days = StartDate - StartDate.AddMonths(-1);
            AddDays(days.Days, true);
        }

        private void btnBackMiddle_Click(object sender, EventArgs e)
        {
            AddDays(7, true);
        }

        private void btnBackSmall_Click(object sender, EventArgs e)
        {
            AddDays(1, true);
        }

        private void nullableDatePicker1_ValueHasChanged(object sender, EventArgs e)
        {
            // A picked date rebuilds the window starting at that date without shifting it.
            RedrawGrid();
        }

        private void flexGridEx1_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // The grid draws the cell first; the lines and styles below are painted over it.
            e.DrawCell();
            // Row 1 has UserData only in the first column of each week range, so a red vertical
            // line marks each week start in the data rows.
            if (flexGridEx1.GetUserData(1, e.Col) != null && e.Row > 2 &&
                e.Col > 1)
            {
                e.Graphics.DrawLine(Pens.Red, e.Bounds.Left - 1, e.Bounds.Top, e.Bounds.Left - 1, e.Bounds.Bottom);
            }
            if (e.Row > 0)
            {
                
                var cps = flexGridEx1.GetUserData(e.Row, 0) as ts_DataPersContractPerso;
                var cpsAbove = flexGridEx1.GetUserData(e.Row -1, 0) as ts_DataPersContractPerso;
                // Header rows and department rows carry no contract and are redrawn in the Fixed
                // style.
                if(cps == null)
                {
                    e.Style = flexGridEx1.Styles.Fixed;
                    e.DrawCell();
                    return;
                }
                // The contract's department selects the manager that decides whether a day is
                // locked.
                var dm = m_managers[cps.Arbeitsbereich.DienstplanArten];
                var day = StartDate.AddDays(e.Col - HeaderColumnsCount);
                // Only day columns are checked; locked days are redrawn with m_darkGreyStyle's
                // silver text.
                if (e.Col >= HeaderColumnsCount
                    && dm.IsLocked(day, cps.Vertrag))
                {
                    e.Style = m_darkGreyStyle;
                    e.DrawCell();
                }
                // A red line above the first contract row of each work area separates groups; the
                // comparison is on ArbeitsbereichId.
                if (cpsAbove == null || cps.ArbeitsbereichId != cpsAbove.ArbeitsbereichId)
                {
                    e.Graphics.DrawLine(Pens.Red, e.Bounds.Left, e.Bounds.Top - 1, e.Bounds.Right, e.Bounds.Top - 1);
                }
            }
            // Marks the cell as drawn so the grid does not paint it again.
            e.Handled = true;
        }

        private void cmsSchedule_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only the delete item lacks a ts_DataAZTypen tag.
            var azType = e.ClickedItem.Tag as ts_DataAZTypen;
            if(azType == null)
            {
                DeleteSelectedRange();
                return;
            }
            SetShiftTypeForSelectedRange(azType);
        }

        private void flexGridEx1_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            // Only the name column is resizable; the redraw takes its new width and recomputes how
            // many days fit.
            RedrawGrid();
        }

        private void flexGridEx1_MouseEnterCell(object sender, RowColEventArgs e)
        {
            var c = flexGridEx1.MouseCol;
            var r = flexGridEx1.MouseRow;
            // Tooltips appear only on name cells of rows at or below StartRow.
            if (c == 0 && r > StartRow - 1)
            {
                var cps = flexGridEx1.GetUserData(r, c) as ts_DataPersContractPerso;
                if (cps != null)
                {
                    // The tooltip is built for StartDate, not for a hovered day.
                    string toolTip = DienstplanManager.GetToolTip(cps, StartDate);
                    ttContracts.SetToolTip(flexGridEx1, toolTip);
                }
            }
        }

        private void flexGridEx1_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            // Leaving any cell removes the tooltip by setting empty text.
            ttContracts.SetToolTip(flexGridEx1, string.Empty);
        }

        private void tsbtnPrint_Click(object sender, EventArgs e)
        {
            var sums = m_settings.Sums.Select(s => new FormulaSelectionSum(s.Key, s.Value));
            var formulas = m_settings.Formulas.Select(f => new FormulaSelectionFormula(f.Key, f.Value));
            // The dialog gets the visible window of ColCount days from StartDate, the selected
            // departments and the saved sum and formula selection.
            var dialog = new PrintAbsenteeismDialog(m_absenteeismManager)
                             {
                                 Period = new Zeitraum(StartDate, ColCount),
                                 Departments = Departments,
                                 FormulaSelections = sums.OfType<IFormulaSelection>().Concat(formulas)
                             };
            dialog.ShowDialog();
        }

        private void frmAbsenteeism_Shown(object sender, EventArgs e)
        {
            // Clearing the flag lets this first RedrawGrid build the grid content.
            m_initializing = false;
            RedrawGrid();
        }
        #endregion

        #region ProcessShortCut
        protected override void ProcessShortCutDown(ShortCutEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape leaves edit mode and moves the selection to cell 0, 0.
                ctrlShiftChoose.CurrentEditMode = ctrlShiftChoose.EditMode.None;
                flexGridEx1.Select(0, 0);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete clears the selection whatever the chooser's edit mode is.
                DeleteSelectedRange();
                e.Handled = true;
            }
            else if(e.KeyCode == Keys.F5)
            {
                // F5 rebuilds the window like the refresh button.
                RedrawGrid();
                e.Handled = true;
            }
        }

        #endregion

        private void tsbtnRefresh_Click(object sender, EventArgs e)
        {
            RedrawGrid();
        }

        #region Settings

        /// <summary>
        /// Lädt die User-Einstellungen
        /// </summary>
        private void LoadUserSettings()
        {
            // A null result falls back to default settings, so m_settings is never null
            // afterwards.
            m_settings = m_settingsService.GetUserSetting<AbsenteeismScheduleUserSettings>(false) ?? new AbsenteeismScheduleUserSettings();
        }

        /// <summary>
        /// Speichert die Benutzer-Einstellungen.
        /// </summary>
        private void SaveUserSettings()
        {
            // Stores the current tree selection and the checked state of each sum and formula in
            // the check list, then persists m_settings.
            m_settings.Departments = Departments;
            m_settings.Sums = m_ctrlSums.FormulaSelections.OfType<FormulaSelectionSum>().ToDictionary(fs => fs.Sum, fs => fs.Checked);
            m_settings.Formulas = m_ctrlSums.FormulaSelections.OfType<FormulaSelectionFormula>().ToDictionary(fs => fs.Formula, fs => fs.Checked);
            m_settingsService.SetUserSetting(m_settings);
        }

        private void frmAbsenteeism_Load(object sender, EventArgs e)
        {
            // Goes through the Departments setter, which also updates the drop-down text.
            Departments = m_settings.Departments;
            if (Departments != null
                && Departments.Any())
            {
                var firstDepartment = Departments.First();
                var sums = m_settings.Sums.Select(s => new FormulaSelectionSum(s.Key, s.Value));
                // Offers every PERSO formula configuration whose formula module has the PERSO
                // flag, checked when the first department's FormulaConfigurations contains it
                // rather than from the saved settings.
                var formulas = new ts_DataFormulaConfiguration_C(ts_evt.aktConnection, true, ts_Module.PERSO)
                    .Where(fc => fc.Formula.Modul.HasFlag(ts_Module.PERSO))
                    .Select(fc => new FormulaSelectionFormula(fc, firstDepartment.FormulaConfigurations.Contains(fc)));
                m_ctrlSums.FormulaSelections = sums.OfType<IFormulaSelection>().Concat(formulas);
                LoadDepartment();
            }
            else
            {
                // Without saved departments the check list is emptied.
                m_ctrlSums.FormulaSelections = Enumerable.Empty<IFormulaSelection>();
            }
        }
        #endregion

        /// <summary>
        /// Schließt die Ansicht und speichert die Benutzer-Einstellungen. Siehe Basisklasse
        /// </summary>
        public override bool CloseView(bool force)
        {
            // Settings are saved on each close, before the base class decides whether the view
            // really closes.
            SaveUserSettings();
            return base.CloseView(force);
        }

        private void frmAbsenteeism_HelpRequested(object sender, HelpEventArgs helpEventArgs)
        {
            // The help topic is the form's Name plus ".htm" inside jalbeno.chm.
            Help.ShowHelp(this, "jalbeno.chm", Name + ".htm");
        }
    }
}
