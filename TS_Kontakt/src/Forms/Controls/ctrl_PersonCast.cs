/*
 * Shows one person's casts in a grid, one or more rows per day over the chosen period, with
 * optional bonus columns that can be edited in place. LoadData queries the casts, either by person
 * or by the given contracts, and groups them by activity and start date. InitGrid then resets the
 * grid, bonus columns are appended, and each day is written through SetDate, SetCastRow,
 * SetCastSumRow and SetBonus. Column and row UserData tie cells back to bonus types, casts and
 * days, and the edit handlers use them to save cast bonuses directly and to pass day bonuses to
 * the PersonDayBonusMatrix. The toolbar toggle and the bonus type filter store their choices in
 * user settings, and each change triggers a full reload.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Forms.FilterControls;
using Jalbeno.Core.Forms.Printing;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Properties;
using DevExpress.XtraEditors;
using Color = System.Drawing.Color;

#endregion

namespace Jalbeno.Kontakt.Forms.Controls
{
    public class ctrl_PersonCast : UserControl, IPersonAppointmentDetailView
    {
        #region cols
        /// <summary>
        /// The five leading columns are fixed: 0 holds the month, then the day number, weekday,
        /// times (also the tree column) and the description; bonus columns start at index 5.
        /// </summary>
        private const int colWd = 2; //Fix weekday dayGrid
        private const int colData = 1; //Fix data dayGrid
        private const int colTimes = 3; //Fix times dayGrid
        private const int colDescription = 4; //Fix description dayGrid

        #endregion
        #region Options

        /// <summary>
        /// Holds the single show-bonus toggle returned by OptionItems. LoadData sets Enabled from
        /// the user's permissions, and Checked is the user's choice; ShowBonusCol needs both.
        /// </summary>
        private readonly ToolStripItem[] m_options = new ToolStripItem[1];
        /// <summary>
        /// Holds the bonus type filter popup returned by MenueItems; its Enabled state follows
        /// ShowBonusCol.
        /// </summary>
        private readonly ToolStripItem[] m_menueOptions = new ToolStripItem[1];
        /// <summary>
        /// Bonus types the user unchecked in the filter. The constructor fills it from the stored
        /// ZulagenNr list, and it is written back after every filter close.
        /// </summary>
        private readonly IList<ts_DataZulagen> m_hiddenCols;
        private readonly ctrlBonusTypesFilter m_bonusTypesFilter;
        private readonly SettingsInfo m_colsettings = new SettingsInfo { Section = "ctrlPersonCast", Key = "HiddenBonusColIds" };

        #endregion
        #region Fields

        private ts_DataPersonal m_person;
        private Zeitraum m_period;
        private readonly IColorService m_color;
        private readonly IMessageService m_messageService;
        /// <summary>
        /// Assigned only in LoadData while bonus columns are shown; SetBonus and the day-bonus edit
        /// paths read and update it.
        /// </summary>
        private PersonDayBonusMatrix m_dayBonusMatrix;
        private readonly ISettingsService m_settingsService;
        /// <summary>
        /// Maps each cast bonus type to its grid column index; rebuilt on each bonus-enabled load
        /// and used by SetCastRow and SetCastSumRow to find target cells.
        /// </summary>
        private Dictionary<ts_DataZulagen, int> m_castBonusDict;
        private IContainer components;
        private C1FlexGrid fg;
        private LookUpEdit cboCostUnit;

        #endregion
        #region ctor

        /// <summary>
        /// The toggle's initial check state comes from the PersonCalender/ShowBonus user setting,
        /// which defaults to true; the filter popup closes into LookUpEditControlBonus_Closed.
        /// </summary>
        public ctrl_PersonCast([NotNull] IColorService color, [NotNull] IMessageService messageService, [NotNull] ISettingsService settingsService)
        {
            InitializeComponent();
            m_color = color;
            m_messageService = messageService;
            m_settingsService = settingsService;
            var optShowBonus = new ToolStripMenuItem
            {
                CheckOnClick = true,
                Name = "btnShowBonus",
                Text = Resources.ctrl_PersonCast_btnShowBonus_Text,
                Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "ShowBonus", true)
            };
            optShowBonus.Click += btnShowBonust_Click;
            m_options[0] = optShowBonus;
            m_bonusTypesFilter = new ctrlBonusTypesFilter();
            var filter = new PopUpEditToolStripItem { PopupControl = m_bonusTypesFilter };
            filter.LookUpEditControl.Closed += LookUpEditControlBonus_Closed;
            filter.LookUpEditControl.Properties.PopupFormMinSize = new Size(300, 500);
            filter.LookUpEditControl.Text = Jalbeno.Core.Forms.Properties.Resources.ctrlShiftYearView_AddBonus;
            m_menueOptions[0] = filter;
            m_menueOptions[0].Enabled = ShowBonusCol;
            // Turns the stored list of bonus numbers back into bonus type objects through the
            // basic cache; when nothing is stored, the empty default list yields no hidden
            // columns.
            m_hiddenCols = ts_evt.BasicCache.GetDataForPks<ts_DataZulagen>(ts_BasicData.patBonusTypes, settingsService.GetUserSetting(m_colsettings, new List<int>()));
            // cboCostUnit is never shown on its own; it serves as the in-cell editor of the cost
            // unit columns, listing Description and Number without a header.
            cboCostUnit.Properties.ShowHeader = false;
            cboCostUnit.Properties.NullText = string.Empty;
            cboCostUnit.Properties.DisplayMember = "Description";
            cboCostUnit.Properties.Columns.Add(new LookUpColumnInfo("Description"));
            cboCostUnit.Properties.Columns.Add(new LookUpColumnInfo("Number"));
        }

        #endregion

        #region Options
        /// <summary>
        /// Syncs the hidden list with the filter checkboxes: a checked type in the list is removed,
        /// an unchecked type not in the list is added. For example, filter {A:on, B:off} with
        /// hidden {A} gives hidden {B}. The list is then saved and the grid reloaded so column
        /// visibility follows.
        /// </summary>
        private void LookUpEditControlBonus_Closed(object sender, ClosedEventArgs e)
        {
            foreach (var item in m_bonusTypesFilter.ValueList)
            {
                ts_DataZulagen col = m_hiddenCols.FirstOrDefault(n => n == item.Key);
                if (item.Value && col != null)
                {
                    m_hiddenCols.Remove(item.Key);
                }
                else if (!item.Value && col == null)
                {
                    m_hiddenCols.Add(item.Key);
                }
            }
            m_settingsService.SetUserSetting(m_colsettings, m_hiddenCols.Select(n => n.ZulagenNr).ToList());
            LoadData();
        }

        private void btnShowBonust_Click(object sender, EventArgs e)
        {
            // Writes the same setting key the constructor reads, so the choice survives a restart.
            ts_DataSetting_C.SetUserSetting("PersonCalender", "ShowBonus", ((ToolStripMenuItem)m_options[0]).Checked);
            m_menueOptions[0].Enabled = ShowBonusCol;
            LoadData();
        }

        /// <summary>
        /// Unchecking the toggle and lacking read permission both hide the bonus columns.
        /// </summary>
        private bool ShowBonusCol
        {
            get
            {
                return m_options[0].Enabled && ((ToolStripMenuItem)m_options[0]).Checked;
            }
        }
        #endregion
        #region Proterties
        [NotNull]
        public ts_DataPersonal Person
        {
            get
            {
                return m_person;
            }
            set
            {
                m_person = value;
            }
        }

        [CanBeNull]
        public IList<ts_DataPersContract> Contracts { get; set; }

        public Zeitraum Period
        {
            get
            {
                return m_period;
            }
            set
            {
                m_period = value;
            }
        }

        public string Caption
        {
            get { return Resources.ctrl_PersonCast_Caption; }
        }

        public int Sort
        {
            get { return 1; }
        }

        public ts_Module PreferredInModul
        {
            get { return ts_Module.Beziehung; }
        }
        #endregion

        #region Print

        /// <summary>
        /// Opens a modal print dialog for the grid, with the person's full name and the period as
        /// document description and a file name built from the caption in the documents storage;
        /// m_person must be set.
        /// </summary>
        public void Print()
        {
            GridPrintOptions gridPrintOptions = new GridPrintOptions
            {
                DialogCaption = Resources.ctrl_PersonCast_Print_Caption,
                DocumentCaption = Caption,
                DialogDescription = Caption,
                DocumentDescription = m_person.Fullname + " " + Period.ToString(),
                DefaultOutputFunction = OutputFunction.DefaultPrinter,
                DefaultPrintFormats = true,
                FileName = Path.Combine(ts_FileTools.GetDocumentsStorage(null), ts_FileTools.GetSafeFileName(Caption))
            };
            var print = new frmGridPrintDialog(fg, gridPrintOptions);
            print.ShowDialog();
        }
        #endregion
        #region IPersonDetailView Members

        /// <summary>
        /// There is nothing pending to save because bonus edits are written during editing in
        /// fg_AfterEdit and fg_ValidateEdit; this always succeeds with an empty message.
        /// </summary>
        public bool Save(out string message)
        {
            message = string.Empty;
            return true;
        }

        public ToolStripItem[] OptionItems
        {
            get
            {
                return m_options;
            }
        }

        public ToolStripItem[] MenueItems
        {
            get
            {

                return m_menueOptions;
            }
        }

        /// <summary>
        /// Rebuilds the whole grid from scratch for the current person, contracts and period; every
        /// option or filter change calls it.
        /// </summary>
        public void LoadData()
        {
            // Nothing is loaded without a person or when the period lies outside the base date
            // range, so the grid keeps its previous content.
            if (m_person == null || !ts_DateTime.BaseDatePeriod.ContainsPeriod(Period))
            {
                return;
            }
            fg.BeginUpdate();
            bool addCast = true;
            var filterCast = new CastFilter
            {
                Period = Period,
                PreloadRoles = true,

            };
            // When contracts are given they replace the person as the filter criterion.
            if (Contracts == null)
            {
                filterCast.Person = Person;
            }
            else
            {
                filterCast.ContractsOrPerson = Contracts;
            }
            var cast = new ts_DataBesetzungData_C(ts_evt.aktConnection, filterCast);
            if (ShowBonusCol)
            {
                // Bonuses are loaded only when shown, matching SetCastRow, which reads CastBonus
                // only in that case.
                cast.LoadBonuses();
            }
            // Casts are sorted by start, grouped by activity into PersonInActivity objects, then
            // indexed by start date. A lookup for a date with no casts yields an empty sequence,
            // which the day loop relies on.
            var castday = cast.OrderBy(c => c.Start).GroupBy(n => n.Auff).Select((n => new PersonInActivity(n.ToList()))).ToLookup(n => n.Start.Date);
            InitGrid();
            // Bonus columns start right after the five fixed columns set up by InitGrid.
            int bonusCol = fg.Cols.Count;
            int startDayBonusCol = bonusCol;
            int maxBonusCol = 0;
            // The owning groups come from the contracts' module groups, or from the person's owner
            // group when there are no contracts.
            var owners = Contracts != null && Contracts.Count > 0 ? new HashSet<ts_DataGroup>(Contracts.Select(c => c.ModulGruppe)) : new HashSet<ts_DataGroup> { m_person.BesitzerGruppe };
            // The bonus toggle is enabled only if one of the current user's groups is an owner
            // group with the VP permission area and the AccessRead flag set.
            m_options[0].Enabled = ts_evt.Security.User.UserGroups.Any(n => owners.Contains(n.Gruppe) && n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.VP && ((ContractDataPermissions)n.OptionsFlag).IsFlaggedWith(ContractDataPermissions.AccessRead));
            m_menueOptions[0].Enabled = m_options[0].Enabled;
            // Cast bonus types come from the first source that applies: bonuses of the contracts'
            // work areas, bonus types of the contracts' modules, or bonus types of the person's
            // owner group module.
            if (ShowBonusCol)
            {
                var contractsArbeitsbereich = Contracts == null ? new List<ts_DataPersContract>() : Contracts.Where(n => n.ContractPerso != null && n.ContractPerso.Arbeitsbereich != null).ToList();
                List<ts_DataZulagen> bonustypes;
                if (contractsArbeitsbereich.Any())
                {
                    // Only work-area bonuses flagged to be shown in Dispo are taken, each bonus
                    // type once.
                    bonustypes = contractsArbeitsbereich.SelectMany(n => n.ContractPerso.Arbeitsbereich.DienstplanArten.Bonuses).Where(n => n.ShowBonusIn.IsFlaggedWith(ShowBonusInOptions.Dispo)).Select(n => n.Zulage).Distinct().ToList();
                }
                else if (Contracts != null && Contracts.Any())
                {
                    // Keeps bonus types whose module flags match any module of the contracts.
                    var moduls = Contracts.Select(n2 => (Enum)n2.ModulGruppe.Modul).Distinct();
                    bonustypes = ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.patBonusTypes).Where(n => n.Module.IsFlaggedWith(FlagType.Any, moduls)).ToList();
                }
                else
                {
                    ts_DataZulagen_C anz = ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.patBonusTypes);
                    bonustypes = anz.Where(n => n.Module == m_person.BesitzerGruppe.Modul).ToList();
                }

                m_castBonusDict = new Dictionary<ts_DataZulagen, int>(bonustypes.Count);
                m_dayBonusMatrix = new PersonDayBonusMatrix(m_person, contractsArbeitsbereich, Period, m_messageService);
                // The filter offers the union of day bonus types and cast bonus types, all checked
                // at first; types in m_hiddenCols are then unchecked. Distinct keeps ToDictionary
                // from meeting duplicate keys.
                var allBonusTypes = m_dayBonusMatrix.BonusTypes.Select(n => n.Zulage).Union(bonustypes).Distinct();
                var filterValues = allBonusTypes.ToDictionary(n => n, b => true);
                foreach (ts_DataZulagen a in m_hiddenCols)
                {
                    if (filterValues.ContainsKey(a))
                    {
                        filterValues[a] = false;
                    }
                }
                m_bonusTypesFilter.ValueList = filterValues;
                if (m_dayBonusMatrix.BonusTypes.Any())
                {
                    // Each day bonus type takes two columns, value and cost unit, under a header
                    // merged across both in row 0. For example, with 3 types, columns 5 to 10 are
                    // added and maxBonusCol becomes 11.
                    fg.Cols.Count += m_dayBonusMatrix.BonusTypes.Count * 2;
                    foreach (var zulagenDienstplanType in m_dayBonusMatrix.BonusTypes)
                    {
                        fg.SetData(0, bonusCol, zulagenDienstplanType.Zulage.Name);
                        fg.MergedRanges.Add(fg.GetCellRange(0, bonusCol, 0, bonusCol + 1));
                        fg.SetData(1, bonusCol, Resources.ctrl_PersonCast_ValueColumnCaption);
                        fg.SetData(1, bonusCol + 1, Resources.ctrl_PersonCast_CostUnitColumnCaption);
                        fg.Cols[bonusCol].Caption = zulagenDienstplanType.Zulage.Name;
                        fg.Cols[bonusCol].Width = 40;
                        fg.Cols[bonusCol].Visible = filterValues[zulagenDienstplanType.Zulage];
                        fg.Cols[bonusCol + 1].Visible = fg.Cols[bonusCol].Visible;
                        // A ts_DataZulagenDienstplanArt in column UserData marks a day bonus
                        // column for the edit handlers; the cost unit column is further recognised
                        // by its ts_DataCostUnit DataType.
                        fg.Cols[bonusCol].UserData = zulagenDienstplanType;
                        fg.Cols[bonusCol + 1].DataType = typeof(ts_DataCostUnit);
                        fg.Cols[bonusCol + 1].Format = "D";
                        fg.Cols[bonusCol + 1].Editor = cboCostUnit;
                        fg.Cols[bonusCol + 1].Width = 90;
                        fg.Cols[bonusCol + 1].UserData = zulagenDienstplanType;
                        bonusCol++;
                        bonusCol++;
                    }
                    maxBonusCol = bonusCol;
                }
                // Cast bonus columns follow the day bonus columns, one per type. A ts_DataZulagen
                // in UserData marks them, and their index is recorded in m_castBonusDict.
                if (ShowBonusCol)
                {
                    var firstCastBonusCol = fg.Cols.Count;
                    fg.Cols.Count += bonustypes.Count;
                    foreach (ts_DataZulagen bonustype in bonustypes)
                    {
                        fg.SetData(0, firstCastBonusCol, bonustype.Name);
                        fg.Cols[firstCastBonusCol].UserData = bonustype;
                        fg.Cols[firstCastBonusCol].Width = 90;
                        fg.Cols[firstCastBonusCol].Visible = filterValues[bonustype];
                        m_castBonusDict.Add(bonustype, firstCastBonusCol);
                        firstCastBonusCol++;
                    }
                }
            }

            // Starts at the last fixed row because Addrow increments before a row is written, so
            // the first data row is 2.
            int row = 1;//Fixrow
            // Grouping by the month text lets each month's column-0 cells be merged from its first
            // to its last row.
            foreach (IGrouping<string, DateTime> dateGroup in Period.Days.GroupBy(n => n.ToString("MMMM yyyy")))
            {
                var firstRow = row + 1;
                foreach (DateTime day in dateGroup)
                {
                    var castsOnDay = castday[day].ToList();
                    // A day without casts still gets one top-level row with its date, and its day
                    // bonuses when shown.
                    if (!castsOnDay.Any())
                    {
                        if (addCast)
                        {
                            Addrow(ref row);
                            SetDate(row, day);
                            fg.Rows[row].IsNode = true;
                            fg.Rows[row].Node.Level = 0;
                            if (ShowBonusCol)
                            {
                                SetBonus(day, row, startDayBonusCol);
                            }
                        }
                        continue;
                    }
                    // The first row of the day is needed for the day bonus cells and the date
                    // merges below.
                    var firstDayRow = row + 1;
                    foreach (PersonInActivity activity in castsOnDay)
                    {
                        Addrow(ref row);
                        SetDate(row, day);
                        fg.SetData(row, colTimes, activity.Period.ToString("HH:mm"));
                        fg.SetData(row, colDescription, activity.AppointmentSubject);
                        fg.SetStyle(new GridCellStyle { BackColor = activity.Colors.BackColor, ForeColor = activity.Colors.ForeColor, FontStyle = activity.Highlight ? FontStyle.Bold : FontStyle.Regular }, row, colDescription);
                        fg.Rows[row].IsNode = true;
                        fg.Rows[row].Node.Level = 0;
                        // A single cast is written on the activity row itself, which makes its
                        // bonus cells editable. Several casts get a sum row, which holds the list
                        // rather than one cast and so is blocked by fg_BeforeEdit, plus one
                        // level-1 child row per cast labelled with its role.
                        if (activity.CastedList.Count == 1)
                        {
                            SetCastRow(activity.CastedList.First(), row);
                        }
                        else
                        {
                            //Zusatzensummezeilen
                            SetCastSumRow(activity.CastedList, row);
                            foreach (ts_DataBesetzungData activityCast in activity.CastedList)
                            {
                                Addrow(ref row);
                                fg.Rows[row].IsNode = true;
                                fg.Rows[row].Node.Level = 1;
                                SetDate(row, day);
                                SetCastRow(activityCast, row);
                                fg.SetData(row, colDescription, activityCast.RolleKurz);
                            }
                        }

                    }
                    // Day bonuses are written on the day's first row, and each day bonus column is
                    // merged down to the day's last row, so one value is shown per day.
                    if (m_dayBonusMatrix != null && ShowBonusCol)
                    {
                        SetBonus(day, firstDayRow, startDayBonusCol);
                        for (int i = startDayBonusCol; i < maxBonusCol; i++)
                        {
                            fg.MergedRanges.Add(fg.GetCellRange(firstDayRow, i, row, i));
                        }
                    }
                    // Weekday and day number are merged only when the day spans more than one row.
                    if (firstDayRow != row)
                    {
                        fg.MergedRanges.Add(fg.GetCellRange(firstDayRow, colWd, row, colWd));
                        fg.MergedRanges.Add(fg.GetCellRange(firstDayRow, colData, row, colData));
                    }
                }
                fg.MergedRanges.Add(fg.GetCellRange(firstRow, 0, row, 0));
            }
            // Shows nodes down to level 0, so the per-cast child rows start collapsed under their
            // activity row.
            fg.Tree.Show(0);
            fg.EndUpdate();
        }

        /// <summary>
        /// Walks the matrix bonus types in the same order LoadData used to create the columns,
        /// stepping two columns per type so the indexes match. A type with no bonus for the day
        /// leaves both cells empty; the value is formatted with N2 and the cost unit goes into the
        /// next column.
        /// </summary>
        private void SetBonus(DateTime day, int row, int startDayBonusCol)
        {
            if (m_dayBonusMatrix != null)
            {
                var col = 0;
                foreach (ts_DataZulagenDienstplanArt zulagenDienstplanType in m_dayBonusMatrix.BonusTypes)
                {
                    ts_DataZulagenDienstplan bonus = m_dayBonusMatrix.GetBonus(day, zulagenDienstplanType.Zulage);
                    if (bonus != null)
                    {
                        fg.SetData(row, startDayBonusCol + col, bonus.Wert.ToString("N2"));
                        if (bonus.CostUnit != null)
                        {
                            fg.SetData(row, startDayBonusCol + col + 1, bonus.CostUnit);
                        }
                    }
                    col += 2;
                }

            }
        }

        /// <summary>
        /// Resets merges and content, and keeps five fixed columns and two fixed header rows.
        /// NumDays + 2 rows cover one row per day; Addrow adds more for days with several rows.
        /// Custom merging means only the ranges LoadData adds are merged.
        /// </summary>
        private void InitGrid()
        {
            fg.MergedRanges.Clear();
            fg.AllowResizing = AllowResizingEnum.Columns;
            fg.Clear();
            fg.Cols.Count = 5;
            fg.Cols.Fixed = 5;
            fg.Rows.Count = Period.NumDays + 2;
            fg.Rows.Fixed = 2;
            fg.Cols[0].Width = 28;
            fg.Cols[colTimes].Width = 100;
            fg.SetData(0, 0, Resources.ctrl_PersonCast_GridColumnCaption_Month);
            fg.SetData(0, colData, Resources.ctrl_PersonCast_GridColumnCaption_Tag);
            fg.SetData(0, colWd, Resources.ctrl_PersonCast_GridColumnCaption_Weekday);
            fg.SetData(0, colTimes, Resources.ctrl_PersonCast_GridColumnCaption_Times);
            fg.SetData(0, colDescription, Resources.ctrl_PersonCast_GridColumnCaption_Cast);
            // Style "n" turns the month text upward so it fits the narrow merged column 0.
            CellStyle flipStyle = fg.Styles.Add("n");
            flipStyle.TextDirection = TextDirectionEnum.Up;
            fg.Cols[0].Style = flipStyle;
            fg.Cols[colWd].Width = 28;
            fg.Cols[colData].Width = 28;
            fg.Cols[colDescription].Width = 160;
            fg.AllowMergingFixed = AllowMergingEnum.Custom;
            fg.AllowMerging = AllowMergingEnum.Custom;
            fg.Tree.Column = colTimes;
        }

        /// <summary>
        /// Putting the cast in the row's UserData enables cast bonus editing on that row. Each
        /// bonus with a column gets its value written, and the bonus record is stored in the cell
        /// so a later edit updates it instead of creating a new one.
        /// </summary>
        private void SetCastRow(ts_DataBesetzungData cast, int row)
        {
            fg.Rows[row].UserData = cast;
            if (ShowBonusCol)
            {
                foreach (ts_DataCastBonus castBonuse in cast.CastBonus)
                {
                    int bonusCol;
                    if (m_castBonusDict.TryGetValue(castBonuse.Bonus, out bonusCol))
                    {
                        fg.SetData(row, bonusCol, castBonuse.BonusValue.ToString("N2"));
                        fg.SetUserData(row, bonusCol, castBonuse);
                    }
                }
            }
        }

        /// <summary>
        /// Sums each bonus type over all casts of the activity. For example, values 1.5 and 2 show
        /// "3.50". No record is stored in the cell, since a sum has no single owner.
        /// </summary>
        private void SetCastSumRow(IEnumerable<ts_DataBesetzungData> cast, int row)
        {
            fg.Rows[row].UserData = cast;
            if (ShowBonusCol)
            {
                foreach (IGrouping<ts_DataZulagen, ts_DataCastBonus> group in cast.SelectMany(n => n.CastBonus).GroupBy(n => n.Bonus))
                {
                    int bonusCol;
                    if (m_castBonusDict.TryGetValue(group.Key, out bonusCol))
                    {
                        fg.SetData(row, bonusCol, group.Sum(n => n.BonusValue).ToString("N2"));
                    }
                }
            }
        }

        /// <summary>
        /// Moves to the next row and appends a grid row whenever the preset row count is exceeded.
        /// </summary>
        private void Addrow(ref int row)
        {
            row++;
            if (row >= fg.Rows.Count)
            {
                fg.Rows.Count++;
            }
        }

        /// <summary>
        /// Colours the day number and weekday cells through the colour service, with the fixed-cell
        /// colour as default. Storing the date as UserData in the day column lets the edit handlers
        /// learn the row's day; every data row, child rows included, goes through here.
        /// </summary>
        private void SetDate(int row, DateTime day)
        {
            Color backColor = m_color.GetColorForDate(day, fg.Styles.Fixed.BackColor);
            string style = fg.SetStyle(new GridCellStyle { BackColor = backColor }, row, colWd);
            for (int colFix = 1; colFix <= colWd; colFix++)
            {
                fg.SetCellStyle(row, colFix, style);
            }
            fg.SetUserData(row, colData, day);
            fg.SetData(row, 0, day.ToString("MMMM yyyy"));
            fg.SetData(row, colWd, day.ToString("ddd."));
            fg.SetData(row, colData, day.ToString("d."));
        }
        #endregion
        #region Events

        /// <summary>
        /// Saves an edit immediately. Null values cancel the edit. In a cast bonus column on a
        /// single-cast row, a parsable number updates the cell's bonus record, or a new record
        /// bound to the cast and bonus type, and saves it; unparsable text is ignored. In a day
        /// bonus column, cost units and values go to the matrix, and a rejected value cancels the
        /// edit and clears the cell.
        /// </summary>
        private void fg_AfterEdit(object sender, RowColEventArgs e)
        {

            ts_DataBesetzungData cast = fg.Rows[e.Row].UserData as ts_DataBesetzungData;
            ts_DataZulagen col = fg.Cols[e.Col].UserData as ts_DataZulagen;
            ts_DataZulagenDienstplanArt bonustyp = fg.Cols[e.Col].UserData as ts_DataZulagenDienstplanArt;
            DateTime day = (DateTime)fg.GetUserData(e.Row, colData);
            object value = fg.GetData(e.Row, e.Col);
            if (value == null)
            {
                e.Cancel = true;
                return;
            }
            if (col != null && cast != null)
            {
                double bonusValue = 0;
                if (double.TryParse(value.ToString(), out bonusValue))
                {
                    ts_DataCastBonus cb = fg.GetUserData(e.Row, e.Col) as ts_DataCastBonus;
                    if (cb == null)
                    {
                        cb = new ts_DataCastBonus_C(ts_evt.aktConnection, -1).GetNew();
                        cb.Cast = cast;
                        cb.Bonus = col;
                        fg.SetUserData(e.Row, e.Col, cb);
                    }
                    cb.BonusValue = bonusValue;
                    cb.Save();
                }
            }
            else if (bonustyp != null)
            {
                double bonusValue = 0;
                if (fg.Cols[e.Col].DataType == typeof(ts_DataCostUnit))
                {
                    m_dayBonusMatrix.SetBonusCostUnit(day, bonustyp.Zulage, cboCostUnit.EditValue as ts_DataCostUnit);
                }
                else if (double.TryParse(value.ToString(), out bonusValue))
                {
                    if (!m_dayBonusMatrix.SetBonusValue(day, bonustyp.Zulage, bonusValue))
                    {
                        e.Cancel = true;
                        fg.SetData(e.Row, e.Col, null);
                    }
                }
            }
        }

        /// <summary>
        /// Blocks cast bonus cells on rows that do not hold exactly one cast, that is, sum rows and
        /// days without casts.
        /// </summary>
        private void fg_BeforeEdit(object sender, RowColEventArgs e)
        {
            ts_DataZulagen col = fg.Cols[e.Col].UserData as ts_DataZulagen;
            ts_DataBesetzungData cast = fg.Rows[e.Row].UserData as ts_DataBesetzungData;
            if (col != null && cast == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Before the cost unit editor opens, fills it with the distinct non-null cost units of the
        /// activities on that row's day, sorted by description.
        /// </summary>
        private void fg_SetupEditor(object sender, RowColEventArgs e)
        {
            DateTime day = (DateTime)fg.GetUserData(e.Row, colData);
            if (fg.Cols[e.Col].UserData is ts_DataZulagenDienstplanArt && fg.Cols[e.Col].DataType == typeof(ts_DataCostUnit))
            {
                cboCostUnit.Properties.DataSource = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(day, day)).Select(n => n.CostUnit).Where(n => n != null).Distinct().OrderBy(n => n.Description).ToList();
            }
        }
        /// <summary>
        /// For cost unit columns, copies the combo selection into the cell and passes it to the day
        /// bonus matrix for the row's day and the column's bonus type.
        /// </summary>
        private void fg_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            if (fg.Cols[e.Col].DataType == typeof(ts_DataCostUnit))
            {
                fg.SetData(e.Row, e.Col, cboCostUnit.EditValue);
                var day = (DateTime)fg.GetUserData(e.Row, colData);
                var bonustyp = (ts_DataZulagenDienstplanArt)fg.Cols[e.Col].UserData;
                m_dayBonusMatrix.SetBonusCostUnit(day, bonustyp.Zulage, cboCostUnit.EditValue as ts_DataCostUnit);
            }
        }
        #endregion
        #region Designer

        /// <summary>
        /// Disposes the designer container along with the control.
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
        /// The grid starts with no rows; LoadData sets the real layout. The four edit events are
        /// wired here, and the cost unit combo stays hidden for use as an in-cell editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fg = new C1FlexGrid();
            this.cboCostUnit = new LookUpEdit();
            ((ISupportInitialize)(this.fg)).BeginInit();
            ((ISupportInitialize)(this.cboCostUnit.Properties)).BeginInit();
            this.SuspendLayout();
            this.fg.AllowDragging = AllowDraggingEnum.None;
            this.fg.AllowResizing = AllowResizingEnum.None;
            this.fg.AllowSorting = AllowSortingEnum.None;
            this.fg.ColumnInfo = "0,0,0,0,0,85,Columns:";
            this.fg.Dock = DockStyle.Fill;
            this.fg.DrawMode = DrawModeEnum.OwnerDraw;
            this.fg.Location = new Point(0, 0);
            this.fg.Name = "fg";
            this.fg.Rows.Count = 0;
            this.fg.Rows.DefaultSize = 17;
            this.fg.Rows.Fixed = 0;
            this.fg.ScrollOptions = ScrollFlags.DelayedScroll;
            this.fg.ShowSortPosition = ShowSortPositionEnum.None;
            this.fg.Size = new Size(416, 311);
            this.fg.TabIndex = 9;
            this.fg.BeforeEdit += new RowColEventHandler(this.fg_BeforeEdit);
            this.fg.AfterEdit += new RowColEventHandler(this.fg_AfterEdit);
            this.fg.SetupEditor += new RowColEventHandler(this.fg_SetupEditor);
            this.fg.ValidateEdit += new ValidateEditEventHandler(this.fg_ValidateEdit);
            this.cboCostUnit.Location = new Point(129, 228);
            this.cboCostUnit.Name = "cboCostUnit";
            this.cboCostUnit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cboCostUnit.Size = new Size(100, 20);
            this.cboCostUnit.TabIndex = 10;
            this.cboCostUnit.Visible = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cboCostUnit);
            this.Controls.Add(this.fg);
            this.Name = "ctrl_PersonCast";
            this.Size = new Size(416, 311);
            ((ISupportInitialize)(this.fg)).EndInit();
            ((ISupportInitialize)(this.cboCostUnit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
