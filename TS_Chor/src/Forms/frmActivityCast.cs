/*
 * Shows one activity's cast for one department as a grid, with one row per contract and one column
 * per role, and lets the user cast, uncast, add bonuses and hand casts over to replacements. The
 * constructor works out a read-only flag from the user's rights and then calls LoadData. LoadData
 * rebuilds both managers and then builds the grid in a fixed order: styles, columns, rows, cell
 * data, absences and the bonus menu. Each column's UserData holds its role and each row's UserData
 * holds its contract. Every handler maps the grid selection back through these objects to calls on
 * m_manager, so all the handlers depend on that mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.History;

namespace Jalbeno.Chor.Forms
{
    public partial class frmActivityCast : Form
    {
        #region Constants
        /// <summary>
        /// Text of a cast cell; fg_KeyDown also compares the pressed key's text with it, so typing
        /// X casts the selection.
        /// </summary>
        const string CastCharacter = "X";
        /// <summary>
        /// Text shown for a canceled cast in InitData and for a cast handed to a replacement in
        /// AddReplacement.
        /// </summary>
        const string NoCastCharacter = "-";
        /// <summary>
        /// Base style names; InitGrid also creates variants with a cast status id appended, and
        /// Cast(onlyStyleName) matches these by prefix.
        /// </summary>
        const string BasicCastStyle = "BasicCast";
        const string UnderstudyStyle = "Understudy";
        #endregion

        #region Constructor

        /// <summary>
        /// Set once in the constructor; LoadData builds new managers from these on every reload.
        /// </summary>
        readonly ts_DataAuff m_activity;
        readonly ts_DataDienstplanArten m_department;

        /// <summary>
        /// Replaced on every LoadData, so any reference to the old instance or its cast lists goes
        /// stale after a reload.
        /// </summary>
        ActivityDepartmentCastPerRoleManager m_manager;
        Jalbeno.Perso.BasicCastPerPersonManager m_basicCast;
        bool m_filterProductionContracts;

        /// <summary>
        /// True when the user's Dispo right in the department's group is below 1; menu items are
        /// disabled and Cast and DeleteAll return early.
        /// </summary>
        bool m_isReadOnly;

        /// <summary>
        /// InitializeComponent runs before the design-mode check, so the designer still gets the
        /// layout; in design mode no data is loaded.
        /// </summary>
        public frmActivityCast(ts_DataDienstplanArten department, ts_DataAuff activity, bool filterProductionContracts)
        {
            Requires.NotNull(department, "department");
            Requires.NotNull(activity, "activity");

            InitializeComponent();

            if (DesignUtilities.InDesignMode) return;

            m_isReadOnly = (int)ts_evt.Security.User.RightInGroup(department.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo) < 1;

            // These button colors are read back in InitGrid as the backgrounds of the basic-cast
            // and understudy cell styles, so they must be set before LoadData.
            this.cmdCastDefaultButton1.BackColor = Color.SteelBlue;
            this.cmdCastDefaultButton1.Enabled = !m_isReadOnly;
            this.cmdCastDefaultButton2.BackColor = Color.LightSteelBlue;
            this.cmdCastDefaultButton2.Enabled = !m_isReadOnly;
            this.cmdRefresh.Image = ImageResources.Refresh;
            this.cmdPrint.Image = ImageResources.GenericPrint;
            this.tsmicCastDelete.Image = ImageResources.Delete;
            this.tsmicCastDelete.Enabled = !m_isReadOnly;
            this.fg.MouseDown += C1FlexGridExtensions.MouseDownSelection;

            // The fields must be assigned before LoadData, which reads all three.
            m_activity = activity;
            m_filterProductionContracts = filterProductionContracts;
            m_department = department;

            this.tsmicCast.Enabled = !m_isReadOnly;
            this.tsmicCastDelete.Enabled = !m_isReadOnly;
            this.tsmiAddContractAsReplacement.Enabled = !m_isReadOnly;
            this.cmdReplacments.Enabled = !m_isReadOnly;
            this.cmdCastDefault1.Enabled = !m_isReadOnly;
            this.cmdCastDefault2.Enabled = !m_isReadOnly;
            this.cmdAddBonus.Enabled = !m_isReadOnly;

            LoadData();
        }

        /// <summary>
        /// Rebuilds the whole form from fresh managers; F5, the refresh button and adding a
        /// contract also call it.
        /// </summary>
        private void LoadData()
        {
            this.Text = m_activity.ToString();

            m_manager = new ActivityDepartmentCastPerRoleManager(m_activity, m_department, m_filterProductionContracts);
            m_basicCast = new Jalbeno.Perso.BasicCastPerPersonManager(m_activity.Stueck, m_department, m_activity.Season, false);

            // Order matters: InitGrid creates the styles and fixed header that the later steps
            // use, InitData needs both rows and columns, and LoadAbsent needs the rows filled.
            this.InitGrid();
            this.InitColumns(m_manager.Rols);
            this.InitRows();

            this.InitData();

            LoadAbsent();

            InitBonusMenue();
        }

        /// <summary>
        /// Clears the grid and its styles, then recreates every named style that InitColumns,
        /// InitData and LoadAbsent look up by name.
        /// </summary>
        private void InitGrid()
        {
            fg.Clear();
            fg.Styles.Clear();

            foreach (var item in ts_evt.BasicCache.GetData_C<Jalbeno.DataClasses.Dispo.ts_DataStatusTyp_C>(ts_BasicData.StatusType))
            {
                // One style per status type, for example "Status" plus the StatusID, based on
                // Fixed; LoadAbsent uses it to color the first column of an absent person's row.
                var normalstyle = fg.Styles.Add("Status" + item.StatusID, "Fixed");
                normalstyle.BackColor = item.BackColor;
            }

            // Header style with upward text, so the long role names fit in the narrow role
            // columns.
            CellStyle fixedstyle = fg.Styles.Add("FixedCols", "Fixed");
            fixedstyle.TextDirection = TextDirectionEnum.Up;
            fixedstyle.TextAlign = TextAlignEnum.LeftCenter;
            fixedstyle.Display = DisplayEnum.TextOnly;

            CellStyle basicStyle = fg.Styles.Add(BasicCastStyle, "Normal");
            basicStyle.BackColor = this.cmdCastDefaultButton1.BackColor;

            CellStyle defaultStyle = fg.Styles.Add(UnderstudyStyle, "Normal");
            defaultStyle.BackColor = this.cmdCastDefaultButton2.BackColor;

            // für jeden Darstellungsstatus aus der Legende
            foreach (var item in ts_evt.BasicCache.GetData_C<Jalbeno.DataClasses.Dispo.ts_DataCastStatus_C>(ts_BasicData.CastStatus))
            {
                // For a cast status with id 2 this adds "BasicCast2" and "Understudy2", which keep
                // the parent's back color and take the status's fore color.
                CellStyle basicStyle2 = fg.Styles.Add(BasicCastStyle + item.CastStatusId, BasicCastStyle);
                basicStyle2.ForeColor = item.ForeColor;
                CellStyle understudyStyle = fg.Styles.Add(UnderstudyStyle + item.CastStatusId, UnderstudyStyle);
                understudyStyle.ForeColor = item.ForeColor;
            }

            // Makes the focused cell look the same as the rest of the selection.
            fg.Styles.Focus.BackColor = fg.Styles.Highlight.BackColor;

            fg.AllowMerging = AllowMergingEnum.Custom;
            fg.MergedRanges.Clear();

            // One fixed header row and one fixed, 150-pixel first column; the role columns start
            // at index 1.
            fg.Rows.Count = 1;
            fg.Rows.Fixed = 1;
            fg.AllowResizing = AllowResizingEnum.Both;
            fg.AllowDelete = !m_isReadOnly;
            fg.AllowEditing = !m_isReadOnly;

            fg.Cols.Add(1);
            fg.Cols.Fixed = 1;
            fg.Cols[0].Width = 150;
        }

        private void InitRows()
        {
            // Tall header row for the vertical role captions; the row count is then cut back to
            // the header before the helper appends the contract rows.
            fg.Rows[0].Height = 150;

            fg.Rows.Count = fg.Rows.Fixed;

            DepartmentGridHelper.FillGridRows(fg, m_manager.WorkAreaContracts, this.m_manager.Department.ShowEmptyPermanentPosts);
        }

        /// <summary>
        /// Cleared and rebuilt on each LoadData so items don't pile up; lists only bonuses whose
        /// Module flags include the department group's module, each carrying its bonus in Tag.
        /// </summary>
        private void InitBonusMenue()
        {
            this.cmdAddBonus.DropDownItems.Clear();

            foreach (var bonus in ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.Bonus).Where(n => n.Module.IsFlaggedWith(this.m_manager.Department.Gruppe.Modul)))
            {
                var bonusItem = new ToolStripMenuItem
                {
                    Text = bonus.Name,
                    Tag = bonus,
                    Image = null,
                };
                bonusItem.Click += AddBonus;
                this.cmdAddBonus.DropDownItems.Add(bonusItem);
            }
        }

        /// <summary>
        /// For every selected cell that has a role column, a contract row and an existing cast,
        /// adds the clicked bonus unless the cast already has one with the same ZulagenNr.
        /// </summary>
        private void AddBonus(object sender, EventArgs e)
        {
            ts_DataZulagen bonus = (ts_DataZulagen)((ToolStripDropDownItem)sender).Tag;

            var selection = this.fg.Selection;

            // One collection per click, used only to create the new bonus records.
            var bonusList = new ts_DataCastBonus_C(ts_evt.aktConnection);

            // Prüft um welche Zellen es sich handelt
            for (var col = selection.LeftCol; col <= selection.RightCol; col++)
            {
                var line = fg.Cols[col].UserData as ts_DataBesetzungStd;
                if (line == null)
                    continue;

                for (var row = selection.TopRow; row <= selection.BottomRow; row++)
                {
                    var persContract = fg.Rows[row].UserData as ts_DataPersContractPerso;
                    if (persContract == null)
                        continue;

                    var cast = m_manager.GetCast(line, persContract.Vertrag.Person);
                    if (cast == null)
                        continue;

                    var castBonuses = cast.CastBonus;

                    if (castBonuses.Any(n => n.BonusId == bonus.ZulagenNr))
                        continue;

                    var castBonus = bonusList.GetNew();
                    castBonus.Cast = cast;
                    castBonus.Bonus = bonus;

                    string errText;

                    // Each bonus is saved on its own and appended to the cast's in-memory list
                    // only when Save returns true.
                    if(castBonus.Save(out errText))
                        cast.CastBonus.Add(castBonus);
                }
            }
        }

        /// <summary>
        /// With null roles the columns are left as they are; otherwise all columns after the fixed
        /// one are replaced, so for 3 roles column i holds rols[i-1] for i from 1 to 3.
        /// </summary>
        private void InitColumns(ts_DataBesetzungStd[] rols)
        {
            if (rols != null)
            {
                fg.Cols.RemoveRange(1, fg.Cols.Count - 1);
                fg.Cols.Add(rols.Length);
                for (int i = 1; i <= rols.Length; i++)
                {
                    C1.Win.C1FlexGrid.Column col = fg.Cols[i];
                    col.Width = 30;
                    col.Caption = rols[i - 1].Rolle;
                    col.UserData = rols[i - 1];

                    fg.SetCellStyle(0, i, fg.Styles["FixedCols"]);
                }
            }
        }

        /// <summary>
        /// Fills every role and contract cell. An existing cast writes X, or "-" when canceled, and
        /// supplies its status id. A basic-cast entry stores itself as the cell's UserData and
        /// picks the style.
        /// </summary>
        private void InitData()
        {
            for (int col = fg.Cols.Fixed; col < fg.Cols.Count; col++)
            {
                var line = fg.Cols[col].UserData as ts_DataBesetzungStd;
                if (line == null) continue;

                for (int row = fg.Rows.Fixed; row < fg.Rows.Count; row++)
                {
                    var persContract = fg.Rows[row].UserData as ts_DataPersContractPerso;
                    if (persContract == null)
                        continue;

                    var cast = m_manager.GetCast(line, persContract.Vertrag.Person);

                    var back = string.Empty;

                    if (cast != null)
                    {
                        back = cast.CastStatusID.ToString();
                        fg.SetData(row, col, cast.IsCanceled ? NoCastCharacter : CastCharacter);
                    }

                    var basicCast = m_basicCast.GetCast(line, persContract.Vertrag.Person);
                    if (basicCast != null)
                    {
                        fg.SetUserData(row, col, basicCast);
                        // UnderstudyPosition 0 selects the basic style, otherwise the understudy
                        // one. With status 2 this gives "BasicCast2"; with no cast, back stays
                        // empty and the plain "BasicCast" is used. Cells without a basic-cast
                        // entry keep the default style, so Cast with a style filter never touches
                        // them.
                        fg.SetCellStyle(row, col,
                        basicCast.UnderstudyPosition == 0 ?
                            fg.Styles[BasicCastStyle + back] :
                            fg.Styles[UnderstudyStyle + back]);
                    }
                        
                }
            }
        }

        /// <summary>
        /// Linear search over the scrollable rows that returns the first row whose contract has
        /// this PersNr, or null; any later rows for the same person are ignored.
        /// </summary>
        private Row GetRowFromPersId(int persId)
        {
            for (int row = fg.Rows.Fixed + fg.Rows.Frozen; row < fg.Rows.Count; row++)
            {
                ts_DataPersContractPerso rowContract = fg.Rows[row].UserData as ts_DataPersContractPerso;
                if (rowContract != null && rowContract.Vertrag.PersNr == persId)
                {
                    return fg.Rows[row];
                }
            }
            return null;
        }

        /// <summary>
        /// Loads person statuses for the activity date for the manager's persons and colors the
        /// name cell of each person whose status period overlaps the activity period. When a person
        /// has several statuses, the last one applied wins.
        /// </summary>
        private void LoadAbsent()
        {
            PersStatusFilter filter = new PersStatusFilter();
            filter.Period = new Zeitraum(m_activity.Datum, m_activity.Datum);
            filter.Persons = m_manager.Personen;

            var persStatusList = new ts_DataPersStatus_C(ts_evt.aktConnection, filter);

            foreach (ts_DataPersStatus persStatus in persStatusList)
            {
                Row foundRow = this.GetRowFromPersId(persStatus.PersNr);

                if (foundRow == null) continue;

                if (persStatus.Period.OverlapsWith(m_activity.Period))
                {
                    fg.SetCellStyle(foundRow.Index, 0, fg.Styles["Status" + persStatus.StatusTyp.StatusID]);
                }
            }
        }

        private void tsActionsCast_Click(object sender, EventArgs e)
        {
            Cast(null);
        }

        /// <summary>
        /// A null or empty onlyStyleName casts every role and contract cell in the selection.
        /// Otherwise only cells whose style name starts with the prefix are cast, so "BasicCast"
        /// matches "BasicCast" and "BasicCast2" but not "Understudy2". Only the text is set; styles
        /// stay as they are until the next reload.
        /// </summary>
        private void Cast(string onlyStyleName)
        {
            // The keyboard path reaches here without going through a disabled menu item, so the
            // read-only check is needed here as well.
            if (this.m_isReadOnly)
                return;

            var selection = fg.Selection;

            // Prüft um welche Zellen es sich handelt
            for (var col = selection.LeftCol; col <= selection.RightCol; col++)
            {
                ts_DataBesetzungStd line = fg.Cols[col].UserData as ts_DataBesetzungStd;
                if (line == null) continue;

                for (int row = selection.TopRow; row <= selection.BottomRow; row++)
                {
                    ts_DataPersContractPerso persContract = fg.Rows[row].UserData as ts_DataPersContractPerso;
                    if (persContract == null) continue;

                    if (string.IsNullOrEmpty(onlyStyleName)
                        || (fg.GetCellStyle(row, col) != null && fg.GetCellStyle(row, col).Name.StartsWith(onlyStyleName)))
                    {
                        m_manager.Cast(line, persContract.Vertrag.Person);
                        fg.SetData(row, col, CastCharacter);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the casts of the selected role and contract cells through the manager and blanks
        /// their text; cell styles and bonus data are left unchanged.
        /// </summary>
        private void DeleteAll()
        {
            if (this.m_isReadOnly)
                return;

            var selection = fg.Selection;

            // Prüft um welche Zellen es sich handelt
            for (var col = selection.LeftCol; col <= selection.RightCol; col++)
            {
                ts_DataBesetzungStd line = fg.Cols[col].UserData as ts_DataBesetzungStd;
                if (line == null) continue;

                for (int row = selection.TopRow; row <= selection.BottomRow; row++)
                {
                    ts_DataPersContractPerso persContract = fg.Rows[row].UserData as ts_DataPersContractPerso;
                    if (persContract == null) continue;

                    m_manager.Delete(line, persContract.Vertrag.Person);
                    fg.SetData(row, col, null);
                }
            }
        }

        /// <summary>
        /// KeyData includes modifiers, so the converted text equals "X" only for the plain key, not
        /// for Shift+X or Ctrl+X.
        /// </summary>
        private void fg_KeyDown(object sender, KeyEventArgs e)
        {
            KeysConverter kc = new KeysConverter();

            string text = kc.ConvertToString(e.KeyData);

            if (e.KeyCode == Keys.Delete)
            {
                DeleteAll();
            }
            else if (e.KeyCode == Keys.F5)
            {
                LoadData();
            }
            else if (text == CastCharacter)
            {
                Cast(null);
            }
        }

        /// <summary>
        /// Cancels the menu when the mouse is outside any cell (-1). For rows up to Rows.Fixed the
        /// cast and delete items are hidden and the current column moves to the clicked column.
        /// </summary>
        private void ctmsCast_Opening(object sender, CancelEventArgs e)
        {
            int col = this.fg.MouseCol;
            int row = this.fg.MouseRow;

            if (col < 0 || row < 0)
            {
                e.Cancel = true;
                return;
            }

            tsmicCast.Visible = row > this.fg.Rows.Fixed;
            tsmicCastDelete.Visible = row > this.fg.Rows.Fixed;

            if (row <= this.fg.Rows.Fixed)
            {
                this.fg.Col = col;
            }
        }

        private void tsmicCastDelete_Click(object sender, EventArgs e)
        {
            DeleteAll();
        }

        /// <summary>
        /// The menu items and toolbar buttons restrict casting to cells styled as basic cast or
        /// understudy.
        /// </summary>
        private void cmdCastDefault1_Click(object sender, EventArgs e)
        {
            Cast(BasicCastStyle);
        }

        private void cmdCastDefault2_Click(object sender, EventArgs e)
        {
            Cast(UnderstudyStyle);
        }

        private void cmdCastDefaultButton1_Click(object sender, EventArgs e)
        {
            Cast(BasicCastStyle);
        }

        private void cmdCastDefaultButton2_Click(object sender, EventArgs e)
        {
            Cast(UnderstudyStyle);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            PrintCast.PrintActivityCastList(m_manager);
        }

        /// <summary>
        /// Rebuilds the submenu on each opening. It needs at least one role column selected, a
        /// single selected row and a contract on that row; otherwise the submenu stays empty.
        /// </summary>
        private void cmdReplacments_DropDownOpening(object sender, EventArgs e)
        {
            this.cmdReplacments.DropDownItems.Clear();
            if (this.fg.Col < 1) return;

            IList<ts_DataBesetzungStd> rols = new List<ts_DataBesetzungStd>();
            ts_DataBesetzungStd rol;

            for (int i = this.fg.Selection.c1; i <= this.fg.Selection.c2; i++)
            {
                rol = this.fg.Cols[i].UserData as ts_DataBesetzungStd;
                if (rol == null)
                    continue;
                rols.Add(rol);
            }

            if (rols.Count == 0)
                return;

            if (this.fg.Row != this.fg.RowSel)
                return;

            var currentContract = this.fg.Rows[this.fg.Row].UserData as ts_DataPersContractPerso;
            if (currentContract == null)
                return;

            // A lazy query, evaluated again by each Contains call below.
            var personWorkAreaList = this.m_manager.Contracts.Where(n => n.ArbeitsbereichId == currentContract.ArbeitsbereichId).Select(n => n.Vertrag.Person);

            // This submenu has no Tag, so clicking it makes AddReplacement_Click return at once.
            var otherWorkAreaItems = new ToolStripMenuItem(Properties.Resources.frmActivityCast_OtherWorkAreaItemsMenu_Caption) { Image = null };
            otherWorkAreaItems.Click += AddReplacement_Click;

            // One item per person already cast in the selected roles, tagged with that person's
            // cast list. People from the current row's work area go at the top level and everyone
            // else goes under the extra submenu, which is added after a separator only when it has
            // entries.
            foreach (var rState in m_manager.GetRolesCastList(rols).GroupBy(n => n.Person))
            {
                if (personWorkAreaList.Contains(rState.Key))
                {
                    var replacementItem = new ToolStripMenuItem() { Text = rState.Key.Suchname, Tag = rState.ToList(), Image = null };
                    replacementItem.Click += AddReplacement_Click;
                    this.cmdReplacments.DropDownItems.Add(replacementItem);
                }
                else
                {
                    var replacementItem = new ToolStripMenuItem() { Text = rState.Key.Suchname, Tag = rState.ToList(), Image = null };
                    replacementItem.Click += AddReplacement_Click;
                    otherWorkAreaItems.DropDownItems.Add(replacementItem);
                }
            }

            if(otherWorkAreaItems.DropDownItems.Count > 0)
            {
                this.cmdReplacments.DropDownItems.Add(new ToolStripSeparator());
                this.cmdReplacments.DropDownItems.Add(otherWorkAreaItems);
            }
        }

        /// <summary>
        /// Only items tagged with a cast list act; the replacement is the contract on the current
        /// grid row.
        /// </summary>
        private void AddReplacement_Click(object sender, EventArgs e)
        {
            var oldCast = ((ToolStripItem)sender).Tag as IList<ts_DataBesetzungData>;
            if (oldCast == null)
                return;
            var contract = this.fg.Rows[this.fg.Row].UserData as ts_DataPersContractPerso;

            AddReplacement(oldCast, contract);
        }

        /// <summary>
        /// Finds the contract's row by reference. Row 0 is the header, so 0 means not found, and
        /// the method throws.
        /// </summary>
        private void AddReplacement(IEnumerable<ts_DataBesetzungData> oldCast, ts_DataPersContractPerso newContract)
        {
            if (newContract == null)
                return;

            int newRow = 0;
            foreach (Row row in this.fg.Rows)
            {
                if (row.UserData is ts_DataPersContractPerso && (ts_DataPersContractPerso)row.UserData == newContract)
                {
                    newRow = row.Index;
                    break;
                }
            }

            if(newRow == 0) throw new Exception(Properties.Resources.frmActivityCast_AddReplacement_ContractNotFound);

            // For each old cast, the new person's cell in that role's column is selected and cast
            // first, so that GetCast returns a new cast to pair with the old one in the
            // CastChange.
            foreach (var roleCast in oldCast)
            {

                foreach (Column column in this.fg.Cols)
                {
                    if ((ts_DataBesetzungStd)column.UserData == roleCast.BesetzungStd)
                    {
                        this.fg.Select(newRow, column.Index);
                        break;
                    }
                }

                this.Cast(null);

                var castService = Dependency.Resolve<ICastService>();
                var hist_text = Dependency.Resolve<HistoryService>().GetHistoryCastNote(m_activity.ActivityType.PerfReh, m_activity.Datum);
                castService.ChangeAndSaveCast(new CastChange(m_manager.GetCast(roleCast.BesetzungStd, newContract.Vertrag.Person), roleCast) { HistoryNote = hist_text });

                // Marks with "-" every row whose cast for this role is the old cast object, in the
                // column the Select above moved to.
                for (int row = this.fg.Rows.Fixed; row < this.fg.Rows.Count; row++)
                {
                    ts_DataPersContractPerso persContract = this.fg.Rows[row].UserData as ts_DataPersContractPerso;
                    if (persContract == null)
                        continue;

                    var newRolCast = this.m_manager.GetCast(roleCast.BesetzungStd, persContract.Vertrag.Person);

                    if (newRolCast != null && newRolCast == roleCast)
                        this.fg.SetData(row, this.fg.Col, NoCastCharacter);
                }
            }
        }

        /// <summary>
        /// Opens a modal dialog with the replacements for this activity and department group.
        /// </summary>
        private void cmdShowReplacement_Click(object sender, EventArgs e)
        {
            frmCastReplacements fCastRep = new frmCastReplacements(m_activity, m_manager.Department.Gruppe);
            fCastRep.ShowDialog();
        }

        /// <summary>
        /// Acts only on a single selected cell that has a role column, a contract row and an
        /// existing cast.
        /// </summary>
        private void cmdShowDetails_Click(object sender, EventArgs e)
        {
            C1.Win.C1FlexGrid.CellRange sel = this.fg.Selection;
            if(!sel.IsSingleCell) return;

            var roleItem = fg.Cols[sel.c1].UserData as ts_DataBesetzungStd;
            if (roleItem == null) return;

            var personItem = fg.Rows[sel.r1].UserData as ts_DataPersContractPerso;
            if (personItem == null) return;

            var cast = m_manager.GetCast(roleItem, personItem.Vertrag.Person);

            if (cast != null)
            {
                Dependency.Resolve<ICastViewService>().OpenCastDetailsDialog(cast, m_department);
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// The current row is either a contract, which gives the work area, sort position and
        /// person, or a placeholder tuple with work area and sort position but no person; any other
        /// row does nothing.
        /// </summary>
        private void tsmiAddContractAsReplacement_Click(object sender, EventArgs e)
        {
            ts_DataArbeitsbereich perfReh;
            int persSort;

            ts_DataPersonal person;
            var contract = this.fg.Rows[this.fg.Row].UserData as ts_DataPersContractPerso;
            if (contract != null)
            {
                perfReh = contract.Arbeitsbereich;
                persSort = contract.PersSort;
                person = contract.Vertrag.Person;
            }
            else if (this.fg.Rows[this.fg.Row].UserData is Tuple<ts_DataArbeitsbereich, int>) // Wichtiger Platzhalter bzw. Neuer Contract
            {
                var dataTuple = (Tuple<ts_DataArbeitsbereich, int>)this.fg.Rows[this.fg.Row].UserData;

                perfReh = dataTuple.Item1;
                persSort = dataTuple.Item2;
                person = null;
            }
            else
            {
                return;
            }

            var contractService = Dependency.Resolve<IContractViewService>();

            // Füge einen neuen Vertrag hinzu
            var newContract = contractService.AddContract(new Zeitraum(m_activity.Datum, m_activity.Datum), perfReh: perfReh, persSort: persSort, casting: true);

            if (newContract != null)
            {
                // Öffnet den Vertrag
                contractService.ShowContract(newContract);
                if (person != null)
                {
                    // The person's casts are read from the current manager before LoadData
                    // replaces it; the reload also gives the new contract a grid row, which
                    // AddReplacement needs to find.
                    var oldCast = this.m_manager.GetPersonCastList(person);

                    this.LoadData();
                    this.AddReplacement(oldCast, newContract.ContractPerso);
                }
                else
                {
                    this.LoadData();
                }
            }
        }

        /// <summary>
        /// Leaves default drawing unless the cell's UserData is a ts_DataBesetzungStdSoli with a
        /// non-blank note; then it draws the cell and adds a red 4-pixel marker in the top-right
        /// corner.
        /// </summary>
        private void fg_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            var cell = fg.GetUserData(e.Row, e.Col) as ts_DataBesetzungStdSoli;

            if(cell == null || string.IsNullOrWhiteSpace(cell.Note))
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;

            e.DrawCell(DrawCellFlags.All);

            GridManager.DrawNotesSign(e.Graphics, Brushes.Red, new Point(e.Bounds.Right - 1, e.Bounds.Top), 4, GridManager.Corner.TopRight);
        }

        /// <summary>
        /// Clears any earlier tooltip on every cell entry, so a note tooltip shows only while the
        /// mouse is over a cell that has a note.
        /// </summary>
        private void fg_MouseEnterCell(object sender, RowColEventArgs e)
        {
            var activeTooltip = this.toolTip1.GetToolTip(this.fg);
            if(!string.IsNullOrEmpty(activeTooltip))
                this.toolTip1.RemoveAll();

            var cell = fg.GetUserData(e.Row, e.Col) as ts_DataBesetzungStdSoli;

            if (cell == null || string.IsNullOrWhiteSpace(cell.Note))
                return;

            this.toolTip1.ToolTipTitle = cell.Rolle + " - " + cell.Person1;
            this.toolTip1.SetToolTip(this.fg, cell.Note);
        }
        #endregion
    }
}
