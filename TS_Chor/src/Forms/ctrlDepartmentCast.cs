/*
 * Provides an editor grid that assigns department staff to production roles for one season, with
 * roles as columns and staff contracts as rows. The host sets CurrentProduction and
 * CurrentDepartment and calls RefreshData, which fills the season dropdown and then RefreshGrid.
 * RefreshGrid builds a fresh BasicCastPerPersonManager in m_cm and lays out the grid in a fixed
 * order: InitGrid, InitColumns, InitRows, InitData. Keyboard and context-menu actions then read
 * the role from column UserData and the contract from row UserData, and write or delete cast
 * entries through m_cm. The print actions reuse the same manager together with an additional data
 * converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso;
using Jalbeno.Chor.Properties;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Perso.BedarfsPlan;

namespace Jalbeno.Chor.Forms
{
    using DataPersContractPerso = Jalbeno.DataClasses.Personal.ts_DataPersContractPerso;
    using DataSeason = Jalbeno.DataClasses.Dispo.ts_DataSpielzeit;
    using DataWorkarea = Jalbeno.DataClasses.Perso.ts_DataArbeitsbereich;
    using DepartmentType = Jalbeno.DataClasses.Perso.ts_DataDienstplanArten;
    using Production = Jalbeno.DataClasses.Dispo.ts_DataStueck;
    using ProductionRole = Jalbeno.DataClasses.Dispo.ts_DataBesetzungStd;
    using RoleCast = Jalbeno.DataClasses.Dispo.ts_DataBesetzungStdSoli;

    /// <summary>Control for editing department casts</summary>
    [ViewInfo(Name = "Chor-Besetzung", Id = "Jalbeno.Chor.Forms.ctrlDepartmentCast")]
    public class ctrlDepartmentCast : UserControl
    {
        /// <summary>
        /// Stays null until RefreshGrid gets past its null checks, and is replaced on every
        /// rebuild; the role-new and print handlers return early while it is null.
        /// </summary>
        private BasicCastPerPersonManager m_cm;        
        private readonly IMessageService m_messageService;
        private readonly IRoleManager m_roleManager;
        /// <summary>
        /// Used only by GetAdditionalDataConverter, to load the production-level and season-level
        /// note texts for printing.
        /// </summary>
        private readonly DataClasses.Dispo.IProductionDepartmentInformationService m_productionDepartmentInformationService;

        /// <summary>Event called when the season has been changed</summary>
        public event EventHandler SeasonChanged;

        /// <summary>Initializes a new instance of the <see cref="ctrlDepartmentCast"/> class. </summary>
        /// <param name="messageService">The message service.</param>
        /// <param name="roleManager">The role manage service.</param>
        /// <param name="productionDepartmentInformationService">The production department information service.</param>
        public ctrlDepartmentCast(IMessageService messageService, IRoleManager roleManager, DataClasses.Dispo.IProductionDepartmentInformationService productionDepartmentInformationService) {            
            m_messageService = messageService;
            m_roleManager = roleManager;
            m_productionDepartmentInformationService = productionDepartmentInformationService;           
            // Must run before the image assignments below, because it creates the menu items they
            // set.
            InitializeComponent();           
            tsmicCastDelete.Image = ImageResources.Delete;
            tsmicRoleDelete.Image = ImageResources.Delete;
            tsmiDelete.Image = ImageResources.Delete;
            tsmiEditNote.Image = ImageResources.Edit;
            tsmiRoleEdit.Image = ImageResources.Edit;
            tsmiRoleNew.Image = ImageResources.Add;
            cmdPrint.Image = ImageResources.GenericPrint;           
            // Gives the grid its fixed header row and name column before any data exists.
            InitGrid();
        }

        private void OnSeasonChanged()
        {
            // Nothing is raised when no handler is attached.
            if (SeasonChanged != null) SeasonChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the season dropdown from CurrentProduction.Seasons and keeps the current season
        /// if it is among them. Otherwise it selects the first season, or disables the control when
        /// there are none. Example: seasons A and B with B current selects B; current C not in the
        /// list selects A, and SeasonChanged is raised.
        /// </summary>
        private void LoadSeasons() {
            tsmiSeason.DropDown.Items.Clear();
            // With no production the dropdown stays empty and CurrentSeason is left as it was.
            if (CurrentProduction == null) return;
            var anyCurrentSeason = false;            
            foreach (var season in CurrentProduction.Seasons) {
                var tsiSeason = tsmiSeason.DropDown.Items.Add(season.Name);
                tsiSeason.Name = "seasons" + season.SpzNr;
                tsiSeason.Tag = season;
                // Clicking a season item rebuilds the grid; the dropdown's DropDownItemClicked
                // handler is what stores the chosen season.
                tsiSeason.Click += TsiOnClick;
                if (season != CurrentSeason) continue;
                SelectSeason(tsiSeason);
                anyCurrentSeason = true;
            }                        
            // Reached only when no listed season matched CurrentSeason.
            if (!anyCurrentSeason) {
                if (CurrentProduction.Seasons.Any()) {
                    SelectSeason(tsmiSeason.DropDown.Items[0]);
                } else {
                    // Clearing the Tag makes CurrentSeason null, so a later RefreshGrid also
                    // disables the control; the CurrentSeason setter cannot do this because it
                    // ignores null.
                    tsmiSeason.Tag = null;
                    tsmiSeason.Text = Jalbeno.Chor.Properties.Resources.ctrlDepartmentCast_NoSeasonText;
                    Enabled = false;
                }                
                return;
            }
        }

        private void TsiOnClick(object sender, EventArgs eventArgs) {
            RefreshGrid();
        }

        /// <summary>Init the grid which contains the casts</summary>
        private void InitGrid() {            
            // Creates the "FixedCols" style based on "Fixed", with upward text, which InitColumns
            // applies to each role header cell so long role names fit a narrow column.
            var caption = fg.Styles.Add("FixedCols", "Fixed");
            caption.TextDirection = TextDirectionEnum.Up;
            caption.TextAlign = TextAlignEnum.LeftCenter;
            caption.Display = default(DisplayEnum);                    
            // With custom merging, only ranges in MergedRanges merge, so clearing them removes the
            // department header merges of the previous build.
            fg.AllowMerging = AllowMergingEnum.Custom;
            fg.MergedRanges.Clear();                                                                                                                   
            // Resets to a single fixed header row; InitRows sizes the body afterwards.
            fg.Rows.Count = 1;                      
            fg.Rows.Fixed = 1;           
            fg.AllowResizing = AllowResizingEnum.Both;                       
            // Column 0 becomes the fixed name column; InitColumns later removes every column after
            // it before adding role columns.
            fg.Cols.Add(1);                        
            fg.Cols.Fixed = 1;                                                                                    
            fg.Cols[0].Width = 150;
        }

        /// <summary>Inits the rows.</summary>
        /// <param name="cp">The CP.</param>
        private void InitRows(DataPersContractPerso[] cp) {
            // The tall header row gives room for the vertical role captions.
            fg.Rows[0].Height = 150;        
            // Pre-sizes the body to one row per contract; each department row and guest header row
            // then appends one more row. Example: one department with 3 regular staff and 2 guests
            // gives 1+5=6 rows, then 7 and 8, which matches header, department, 3 staff, guest
            // header and 2 guests. Rows are filled by index through currentRow.
            fg.Rows.Count = cp.Length + fg.Rows.Fixed;
            // The names column carries the outline tree built from the node levels below.
            fg.Tree.Column = 0;
            var currentRow = fg.Rows.Fixed;
            foreach (var departmentGroup in m_cm.WorkAreaContracts) {
                // Arbeitsbereich
                fg.Rows.Add(1);
                var rowDepartment = fg.Rows[currentRow];
                rowDepartment.IsNode = true;
                rowDepartment.Node.Level = 0;
                // Spans every column, so InitColumns must already have run; RefreshGrid keeps that
                // order.
                fg.MergedRanges.Add(fg.GetCellRange(currentRow, 0, currentRow, fg.Cols.Count - 1));
                rowDepartment.Caption = departmentGroup.Key.Bezeichnung;
                // The department row holds the department object, not a contract, so cell actions
                // skip it.
                rowDepartment.UserData = departmentGroup.Key;
                currentRow++;

                // Gäste und reguläre Mitarbeiter
                var perstypGroups = departmentGroup.GroupBy(p => p.PersSort < 1000 ? 1 : 2).OrderBy(n => n.Key);
                foreach (var perstypGroup in perstypGroups) {
                    // Gäste, die ein Dummy-Element erhalten
                    if (perstypGroup.Key == 2) {                        
                        fg.Rows.Add(1);
                        var row = fg.Rows[currentRow];
                        row.IsNode = true;
                        row.Node.Level = 1;
                        row.Style = fg.Styles["Sum"];
                        row.Caption = string.Format(Properties.Resources.frmMABesetzung_GuestRows_Caption, perstypGroup.Count());
                        // An int key rather than a contract, so InitData, Cast and DeleteAll skip
                        // this row.
                        row.UserData = perstypGroup.Key;
                        currentRow++;
                    }

                    // Die einzelnen Mitarbeiter einfüllen
                    foreach (var cpp in perstypGroup) {
                        var row = fg.Rows[currentRow];
                        row.IsNode = true;
                        row.Node.Level = perstypGroup.Key;
                        row.Caption = cpp.Vertrag.PersonDisplayValue;
                        // The contract in row UserData is how every cell action finds the person
                        // for the row.
                        row.UserData = cpp;                        
                        currentRow++;
                    }
                }                
            }                                               
        }

        /// <summary>Inits the spalten.</summary>
        /// <param name="rols">Rollen der aktuellen Produktion.</param>
        private void InitColumns(ProductionRole[] rols) {
            // A null role array leaves the previous columns untouched.
            if (rols == null) return;
            // Removes every column after the fixed name column.
            fg.Cols.RemoveRange(1, fg.Cols.Count - 1);                                          
            fg.Cols.Add(rols.Length);            
            for (var n = 1; n <= rols.Length; n++) {
                var col = fg.Cols[n];
                col.Width = 30;
                // When the role's Snr differs from the current production's SNr, the current
                // production's title is appended in parentheses, e.g. "Alt (Title)".
                col.Caption = rols[n - 1].Snr == CurrentProduction.SNr
                    ? rols[n - 1].Rolle
                    : rols[n - 1].Rolle + " (" + CurrentProduction.Titel + ")";                                               
                // Cell actions get the column's role from this UserData.
                col.UserData = rols[n - 1];                
                fg.SetCellStyle(0, n, fg.Styles["FixedCols"]);
            }
        }

        /// <summary>Inits the daten.</summary>
        private void InitData() {            
            // Every role-column and contract-row cell that has a cast shows its 1-based position.
            // The cast object is stored as cell UserData, where the owner-draw and tooltip
            // handlers read it as RoleCast.
            for (var c = fg.Cols.Fixed; c < fg.Cols.Count; c++) {
                var rol = fg.Cols[c].UserData as ProductionRole;
                if (rol == null) continue;
                for (var r = fg.Rows.Fixed; r < fg.Rows.Count; r++) {
                    var cp = fg.Rows[r].UserData as DataPersContractPerso;
                    if (cp == null) continue;
                    var cast = m_cm.GetCast(rol, cp.Vertrag.Person);
                    if (cast == null) continue;                    
                    // Example: UnderstudyPosition 0 is shown as "1".
                    fg.SetData(r, c, CastCaption(cast.UnderstudyPosition));
                    fg.SetUserData(r, c, cast);
                }
            }
        }


        /// <summary>Gets or sets the current season</summary>
        [CanBeNull]
        public DataSeason CurrentSeason {
            // The season lives in the dropdown button's Tag, so the selected item and
            // CurrentSeason always come from one place.
            get { return tsmiSeason.Tag as DataSeason; }
            set {
                // Null is ignored, so this setter can never clear the season.
                if (value == null) return;
                tsmiSeason.Tag = value;
                tsmiSeason.Text = value.Name;
            }
        }


        /// <summary>Gets or sets the current department</summary>
        public DepartmentType CurrentDepartment { private get; set; }

        /// <summary>Gets or sets the current production</summary>
		public Production CurrentProduction { private get; set; }
                                  
        /// <summary>Gets or sets the state.</summary>
        /// <value>The state.</value>
        public DepartmentCastSettings Settings {
            // Returns a new snapshot on each call.
            get { return new DepartmentCastSettings { WithGuests = tsmiWithGuests.Checked }; }
            set {
                // value must not be null. Changing the checked state raises CheckedChanged, which
                // rebuilds the grid.
                tsmiWithGuests.Checked = value.WithGuests;                
            }
        }

        /// <summary>Validate changes</summary>
        /// <returns>Changes ok?</returns>
        public bool ValidateChanges() {
            // Cast saves each entry as it is made, so there is nothing left here to validate.
            return true;
        }

        /// <summary>Save changes</summary>
        /// <param name="message">Fehlermeldung</param>
        /// <returns>Changes saved</returns>
        public bool Save(out string message) {
            // Always succeeds with an empty message.
            message = string.Empty;
            return true;
        }

        /// <summary>Refresh the data</summary>
        public void RefreshData() {
            // Seasons load first, so CurrentSeason is set before RefreshGrid tests it.
            LoadSeasons();
            RefreshGrid();
        }

        /// <summary>
        /// Tabelle neu aufbauen
        /// </summary>
        private void RefreshGrid() {            
            // If production, department or season is missing, the grid shrinks to its corner
            // header cell and the control is disabled.
            if (CurrentProduction == null || CurrentDepartment == null || CurrentSeason == null) {
                fg.Rows.Count = 1;
                fg.Cols.Count = 1;
                Enabled = false;
                return;
            }

            Enabled = true;
            // Liste der Rollen und Mitarbeiter holen (Rollen für die Produktion, Mitarbeiter für die Abteilung)
            m_cm = new BasicCastPerPersonManager(CurrentProduction, CurrentDepartment, CurrentSeason, !tsmiWithGuests.Checked);
            // Resets rows and merges left from the previous build before the new columns and rows
            // are added.
            InitGrid();
            // Columns come before rows because the department merges need the final column count,
            // and InitData needs the UserData of both.
            InitColumns(m_cm.Rols);                        
            InitRows(m_cm.Contracts);                       
            InitData();
            // Role editing is enabled only when the user's SQL right on the department's group,
            // for the Schluessel area, is exactly FullAccess.
            var editable = (SQLRight)DataClasses.Global.ts_evt.Security.User.SQLRightInGroup(CurrentDepartment.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Schluessel) == SQLRight.FullAccess;
            tsmiRoleEdit.Enabled = editable;
            tsmiRoleNew.Enabled = editable;
            tsmiDelete.Enabled = editable;
            tsmicRoleEdit.Enabled = editable;
            tsmicRoleDelete.Enabled = editable;
        }


        /// <summary>Select the spz</summary>        
        /// <param name="itm"></param>
        private void SelectSeason(ToolStripItem itm) {          
            // Copies the item's season and label to the dropdown button; the grid is not rebuilt
            // here.
            tsmiSeason.Tag = itm.Tag;
            tsmiSeason.ToolTipText = itm.Text;
            tsmiSeason.Text = itm.Text;
            OnSeasonChanged();
        }

        /// <summary>Select the season</summary>        
        private void tsActionsSeason_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SelectSeason(e.ClickedItem);
        }
           
        /// <summary>
        /// Besetzungen erfassen
        /// </summary>
        private void tsActionsCast_Click(object sender, EventArgs e) {
            // The designer sets the Tags "0", "1" and "2" on the three cast menu items, and they
            // become the understudy position.
            var understudy = Convert.ToInt32(((ToolStripMenuItem)sender).Tag);
            Cast(understudy);
        }

        /// <summary>Werte eintragen</summary>
        /// <param name="understudyPosition">0-Besetzte, 1-Zweit, 2-Dritt, 3-Viert</param>
        private void Cast(int understudyPosition) {
            // Überschrieben den selektierten Bereich
            var range = fg.Selection;
            // Works over the whole selection, skipping columns without a role and rows without a
            // contract. It reuses an existing cast or gets a new one from the manager, sets the
            // position and saves. The first failed save shows a warning and stops, and cells
            // already handled stay saved.
            for (var c = range.LeftCol; c <= range.RightCol; c++) {
                var rol = ((RowCol) fg.Cols[c]).UserData as ProductionRole;
                if (rol == null) continue;
                for (var r = range.TopRow; r <= range.BottomRow; r++) {
                    // Row indices below 0 are skipped.
                    if (r < 0) continue;
                    var cp = ((RowCol)fg.Rows[r]).UserData as DataPersContractPerso;
                    if (cp == null) continue;
                    var bss = m_cm.GetCast(rol, cp.Vertrag.Person);
                    if (bss == null) {
                        bss = m_cm.GetNew();                                            
                    }
                    fg.SetUserData(r, c, bss);
                    // Only a new entry gets person, role, season and sort order, so existing
                    // entries keep their BesSort.
                    if (bss.IsNew) {                                                
                        bss.Person1 = cp.Vertrag.Person;
                        bss.BesetzungStd = rol;
                        bss.Season = CurrentSeason;
                        // The sort order is the next free BesSort for this role and season,
                        // starting from DispoTools.FirstStudyCastRank.
                        bss.BesSort = ts_DataBesetzungStdSoli_C.GetNextFreeBessort(DataClasses.Global.ts_evt.aktConnection, rol, bss.Season, DispoTools.FirstStudyCastRank);
                    }
                    bss.UnderstudyPosition = understudyPosition;                   
                    string err;
                    if (!bss.Save(out err)) {
                        // Resolves the message service from the container rather than using
                        // m_messageService.
                        var ms = Dependency.Resolve<IMessageService>();
                        ms.ShowWarning(err); 
                        return;
                    }                    
                    // Registers the entry with the manager so later GetCast calls for this role
                    // and person find it.
                    m_cm.AddCast(rol, cp.Vertrag.Person, bss);
                    fg.SetData(r, c, CastCaption(understudyPosition));                                            
                    fg.SetUserData(r, c, bss);
                }                
            }    
        }

        /// <summary>
        /// Returns the caption for a specific understudy
        /// </summary>
        /// <param name="understudy">The understudy, 0-based</param>
        /// <returns>The caption for the understudy</returns>
        private static string CastCaption(int understudy) {
            // Turns the 0-based position into a 1-based label with invariant digits: 0 gives "1"
            // and 2 gives "3".
            return (understudy + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
   
        /// <summary>
        /// Löschen den kompletten Bereich
        /// </summary>
        private void DeleteAll() {
            // Überschrieben den selektierten Bereich
            var range = fg.Selection;
            // Removes the cast of every role and contract cell in the selection through the
            // manager and empties the cell; header, department and guest summary rows have no
            // contract and are skipped.
            for (var c = range.LeftCol; c <= range.RightCol; c++) {
                var rol = ((RowCol)fg.Cols[c]).UserData as ProductionRole;
                if (rol == null) continue;
                for (var r = range.TopRow; r <= range.BottomRow; r++) {
                    var cp = ((RowCol)fg.Rows[r]).UserData as DataPersContractPerso;
                    if (cp == null) continue;                    
                    m_cm.Delete(rol, cp.Vertrag.Person);                    
                    fg.SetData(r, c, null);
                    fg.SetUserData(r, c, null);
                }
            }  
        }
        
        /// <summary>
        /// Mit der Taste lässt sich die Besetzungsbesort setzen
        /// </summary>
        private void fg_KeyDown(object sender, KeyEventArgs e)
        {
            string s;
            
            // NumPad0 to NumPad9 are 48 above the character codes of '0' to '9'. Example: NumPad3
            // (99) minus 48 is 51, which is '3'.
            if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) {
                const int normal = 48;                        // Keys 0 
                s = Convert.ToChar(e.KeyCode - normal).ToString(System.Globalization.CultureInfo.InvariantCulture);
            } else {
                // Other keys are turned into a character as they stand; the top-row digit keys D0
                // to D9 already match '0' to '9', and only digits pass the parse below.
                s = Convert.ToChar(e.KeyCode).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }            

            // Für Entfernen
            if (e.KeyCode == Keys.Delete) {
                DeleteAll();
                return;
            }
            
            if (e.KeyCode == Keys.F5) {
                RefreshGrid();
                return;
            }
     
            int nr;           
            // Digit 0 clears the selection; digits 1 to 9 cast with position digit minus one, so
            // key "2" sets position 1, shown as "2".
            if (int.TryParse(s, out nr)) {
                if (nr == 0) {
                    DeleteAll();
                    return;
                }
                Cast(nr - 1);                
            }                  
        }
        
        /// <summary>
        /// Rolle neu anlegen
        /// </summary>
        private void tsActionRoleNew_Click(object sender, EventArgs e) {
            // A role can only be created once a grid and its manager exist.
            if (m_cm == null) {
                return;
            }
            var newRole = m_cm.GetNewRole();
            // New roles start with StdVst set to eInVst.Vst before the dialog opens.
            newRole.StdVst = DataClasses.Dispo.eInVst.Vst;
            var frm = new frmRole(newRole);
            var res = frm.ShowDialog();
            // The grid is rebuilt on OK, and also when the dialog saved the role (no longer IsNew)
            // even though it was not closed with OK.
            if (res == DialogResult.OK || !newRole.IsNew) {
                RefreshGrid();
            }
        }

        /// <summary>
        /// Rolle löschen
        /// </summary>
        private void tsActionRoleDelete_Click(object sender, EventArgs e) {
            // Column 0 is the name column and has no role.
            if (fg.Col <= 0) {
                return;
            }
            var r = ((RowCol) fg.Cols[fg.Col]).UserData as ProductionRole;
            if (r == null) {
                return;
            }            
            // The role is deleted through the role manager only after a Yes answer, then the grid
            // is rebuilt.
            var answer = m_messageService.AskYesNoQuestion(Jalbeno.Chor.Properties.Resources.ctrlDepartmentCast_DeleteConfirmationMessage,
                Jalbeno.Chor.Properties.Resources.ctrlDepartmentCast_DeleteConfirmationCaption);
            if (answer == MessageServiceResult.Yes) {
                m_roleManager.DeleteRole(r);
                RefreshGrid();             
            }
        }

        /// <summary>
        /// Rolle bearbeiten
        /// </summary>
        private void tsActionRoleEdit_Click(object sender, EventArgs e) {
            // Leaves when the current column is the name column or beyond the column count.
            if (fg.Col <= 0 || fg.Col > fg.Cols.Count) {
                return;
            }
            var role = ((RowCol) fg.Cols[fg.Col]).UserData as ProductionRole;
            if (role == null) {
                return;
            }
            var frm = new frmRole(role);
            var res = frm.ShowDialog();
            // Only an OK result rebuilds the grid.
            if (res == DialogResult.OK) {
                RefreshGrid();              
            }
        }

        /// <summary>
        /// Kontextmenü aufbauen
        /// </summary>
        private void ctmsCast_Opening(object sender, CancelEventArgs e) {            
            // Cancels the menu outside the cells. With Rows.Fixed equal to 1, mouse rows 0 and 1
            // count as header rows and show the role items, while rows 2 and up show the cast
            // items. Items not set here keep their visibility.
            var mouseCol = fg.MouseCol;
            var mouseRow = fg.MouseRow;
            if (mouseCol < 0 || mouseRow < 0) {
                e.Cancel = true;
                return;
            }

            tsmicRoleDelete.Visible = mouseRow <= fg.Rows.Fixed;
            tsmicRoleEdit.Visible = mouseRow <= fg.Rows.Fixed;
            tsmicCast.Visible = mouseRow > fg.Rows.Fixed;
            tsmicCastDelete.Visible = mouseRow > fg.Rows.Fixed;            
            if (mouseRow <= fg.Rows.Fixed) {
                // Moves the current column to the clicked header, so role edit and delete act on
                // the column under the mouse.
                fg.Col = mouseCol;
            }
        }        
        
        /// <summary>
        /// Löschen den Ausgewählten Bereich
        /// </summary>
        private void tsmicCastDelete_Click(object sender, EventArgs e) {
            DeleteAll();
        }


        /// <summary>Builds the converter for the synchronization.</summary>
        /// <param name="cm">The cm.</param>
        /// <returns>An instance of the <see cref="IConverter"/> interface.</returns>
        private IConverter GetAdditionalDataConverter([NotNull] BasicCastPerPersonManager cm) {
            // A null manager is rejected before any data is loaded.
            Requires.NotNull(cm, "cm");

            // The production and department data without a season supplies Note1 and Note2; when
            // it is null, both fields are empty.
            var tmp = m_productionDepartmentInformationService.GetProductionDepartmentData(cm.Production, cm.Department);
            var data = new Tuple<BasicCastPerPersonManager, DataClasses.Dispo.IProductionDepartmentInformation>(cm, tmp);
            var unsupported = string.Empty;

            // Maps each key to a factory that builds a converter from the shared manager and
            // information tuple.
            var converters = new Dictionary<string, Func<Tuple<BasicCastPerPersonManager, DataClasses.Dispo.IProductionDepartmentInformation>, IConverter>>
            {
                {"production.", d => new ProductionConverter(d.Item1.Production, d.Item1.Season.Period)},
                {"document.", d => new CommonDocumentDataConverter(new CommonDocumentData())},
                {"season.", d => new SeasonConverter(d.Item1.Season)},
                {"department.", d => new DepartmentConverter(d.Item1.Department)}
            };

            var dynamicFields = new[]
            {
                new DynamicConverterField<Tuple<BasicCastPerPersonManager, DataClasses.Dispo.IProductionDepartmentInformation>>("Note1", (data2, sett) => data2.Item2 == null ? string.Empty : data2.Item2.Note),
                new DynamicConverterField<Tuple<BasicCastPerPersonManager, DataClasses.Dispo.IProductionDepartmentInformation>>("Note2", (data2, sett) => data2.Item2 == null ? string.Empty : data2.Item2.Note2),
                new DynamicConverterField<Tuple<BasicCastPerPersonManager, DataClasses.Dispo.IProductionDepartmentInformation>>("SeasonNote1", (a, sett) =>
                {
                    // Looks up the season-specific department data each time the field is
                    // evaluated, using the captured manager rather than the lambda argument.
                    var lastInformation = m_productionDepartmentInformationService.GetProductionDepartmentData(cm.Production, cm.Department, cm.Season);
                    return lastInformation != null ? lastInformation.Note : string.Empty;
                }),
                new DynamicConverterField<Tuple<BasicCastPerPersonManager, DataClasses.Dispo.IProductionDepartmentInformation>>("SeasonNote2", (a, sett) =>
                {
                    var lastInformation = m_productionDepartmentInformationService.GetProductionDepartmentData(cm.Production, cm.Department, cm.Season);
                    return lastInformation != null? lastInformation.Note2 : string.Empty;
                })
                                                             };

            // The tuple, the empty unsupported text, the converter map and the dynamic fields are
            // passed as built above; the last argument is null.
            return new DynamicConverter<Tuple<BasicCastPerPersonManager, DataClasses.Dispo.IProductionDepartmentInformation>>(data, unsupported, converters, dynamicFields, null);
        }


        /// <summary>Print the list</summary>        
        private void cmdPrintProductionsCast_Click(object sender, EventArgs e) {
            // Needs only department and season, not a built grid.
            if (CurrentDepartment == null || CurrentSeason == null) {
                return;
            }
            using (new WaitCursor()) {
                // The understudy percentage comes from a global setting and falls back to 50 when
                // none is stored.
                PrintProductionsBasicCast.PrintBasicCastList(CurrentSeason, CurrentDepartment, ts_DataSetting_C.GetGlobalSetting<int>("PrintBasicCastList", "countUnderstudyPercentage", 50));
            }            
        }

        private void tsmiWithGuests_CheckedChanged(object sender, EventArgs e) {
            // Rebuilds with the new guest filter; the Settings setter reaches this handler too.
            RefreshGrid();
        }

        private void tsmiEditNote_Click(object sender, EventArgs e) {
            // Uses the current cell; nothing happens unless it holds a role column, a contract row
            // and an existing cast.
            var rol = ((RowCol)fg.Cols[fg.Col]).UserData as ProductionRole;
            var cp = ((RowCol)fg.Rows[fg.Row]).UserData as DataPersContractPerso;
            if (cp == null || rol == null) {
                return;
            }
            var mycast = m_cm.GetCast(rol, cp.Vertrag.Person);
            if (mycast == null) {
                return;
            }
            // A modal tool window with a single multiline text box edits the note; the text is
            // saved whatever way the window is closed.
            var frm = new Form {
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                Text =  string.Format("{0} - {1}", rol.Rolle,cp.Vertrag.PersonName)
            };

            var txtbNote = new TextBox {
                Multiline = true,
                Dock = DockStyle.Fill,
                Text = mycast.Note
            };

            frm.Controls.Add(txtbNote);
            frm.ShowDialog();
            // Der Zeilenumbruch soll nicht zugelässig werden, daher wird dieser ersetzt
            mycast.Note = txtbNote.Text.Replace(Environment.NewLine, " ");
            mycast.Save();
        }


        private void fg_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e) {            
            // Only cells whose UserData is a RoleCast with a non-blank note are drawn here; all
            // others use default drawing.
            var mycast = fg.GetUserData(e.Row, e.Col) as RoleCast;
            if (mycast == null || string.IsNullOrWhiteSpace(mycast.Note)) {
                e.Handled = false;
                return;
            }

            e.Handled = true;
            // Draws everything except the merged-cell handling, then a red size-4 marker in the
            // top-right corner.
            e.DrawCell(DrawCellFlags.All & ~DrawCellFlags.Merged);
            GridManager.DrawNotesSign(e.Graphics, Brushes.Red, new Point(e.Bounds.Right - 1, e.Bounds.Top), 4, GridManager.Corner.TopRight);
        }

        private void fg_MouseEnterCell(object sender, RowColEventArgs e) {
            // Clears the previous tooltip on every cell entered, so cells without a note show
            // none.
            toolTip1.RemoveAll();
            var mycast = fg.GetUserData(e.Row, e.Col) as RoleCast;
            if (mycast == null || string.IsNullOrWhiteSpace(mycast.Note)) {
                return;
            }
            // The title is role and person joined by " - ", and the note is the tooltip body.
            toolTip1.ToolTipTitle = string.Concat(mycast.Rolle, " - ", mycast.Person1);
            toolTip1.SetToolTip(fg, mycast.Note);
        }

        private void cmdPrintProductionRoleCast_Click(object sender, EventArgs e) {
            PrintBasicCast(false);
        }

        private void cmdPrintProductionRoleCastWithNote_Click(object sender, EventArgs e)
        {
            PrintBasicCast(true);
        }

        /// <summary>
        /// Needs a built manager. The template choice is limited to Excel and Word, and a cancelled
        /// or null selection prints nothing. Otherwise the manager, its converter, the template and
        /// the notes flag are handed to the print routine.
        /// </summary>
        private void PrintBasicCast(bool withNotes)
        {
            if (m_cm == null)
            {
                return;
            }

            var res = SelectTemplateDialog.ShowTemplateSelector(tsReportType.BasicCast, new ts_FileTools.FileFormat?[] { ts_FileTools.FileFormat.Excel, ts_FileTools.FileFormat.Word });
            if (res == null || res.CanceledByUser)
            {
                return;
            }
            var data = new BasicCastPrintInformation
            {
                Manager = m_cm,
                Converter = GetAdditionalDataConverter(m_cm),
                Template = res.Template,
                WithNotes = withNotes
            };

            PrintCast.PrintBasicCastList(data);
        }

        private IContainer components;
        private ToolStrip tsActions;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private C1FlexGrid fg;
        private ContextMenuStrip ctmsCast;
        private ToolStripDropDownButton tsmiSeason;
        private ToolStripMenuItem tsmicCast;
        private ToolStripMenuItem tsmicCastDelete;
        private ToolStripButton tsmiRoleNew;
        private ToolStripButton tsmiDelete;
        private ToolStripButton tsmiRoleEdit;
        private ToolStripMenuItem tsmicRoleEdit;
        private ToolStripMenuItem tsmicRoleDelete;
        private ToolStripMenuItem tsmiCastUnderstudy;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripDropDownButton cmdPrint;
        private ToolStripMenuItem cmdPrintProductionRoleCast;
        private ToolStripMenuItem cmdPrintProductionsCast;
        private ToolStripMenuItem tsmiCastUnderstudy2;
        private ToolStripButton tsmiWithGuests;
        private ToolStripMenuItem tsmiEditNote;
        private ToolTip toolTip1;
        private ToolStripMenuItem cmdPrintProductionRoleCastWithNote;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed here; the base call handles the child
            // controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the grid's key, owner-draw and mouse events, sets the cast
        /// item Tags 0 to 2 that Cast reads, and shares the role edit and delete handlers between
        /// toolbar and context menu.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(ctrlDepartmentCast));
            tsActions = new ToolStrip();
            cmdPrint = new ToolStripDropDownButton();
            cmdPrintProductionRoleCast = new ToolStripMenuItem();
            cmdPrintProductionRoleCastWithNote = new ToolStripMenuItem();
            cmdPrintProductionsCast = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            tsmiSeason = new ToolStripDropDownButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tsmiWithGuests = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            tsmiRoleNew = new ToolStripButton();
            tsmiRoleEdit = new ToolStripButton();
            tsmiDelete = new ToolStripButton();
            fg = new C1FlexGrid();
            ctmsCast = new ContextMenuStrip();
            tsmicCast = new ToolStripMenuItem();
            tsmiCastUnderstudy = new ToolStripMenuItem();
            tsmiCastUnderstudy2 = new ToolStripMenuItem();
            tsmicCastDelete = new ToolStripMenuItem();
            tsmicRoleEdit = new ToolStripMenuItem();
            tsmicRoleDelete = new ToolStripMenuItem();
            tsmiEditNote = new ToolStripMenuItem();
            toolTip1 = new ToolTip();
            tsActions.SuspendLayout();
            ((ISupportInitialize)fg).BeginInit();
            ctmsCast.SuspendLayout();
            SuspendLayout();
            // 
            // tsActions
            // 
            tsActions.GripStyle = ToolStripGripStyle.Hidden;
            tsActions.Items.AddRange(new ToolStripItem[] {
                cmdPrint,
                toolStripSeparator3,
                tsmiSeason,
                toolStripSeparator1,
                tsmiWithGuests,
                toolStripSeparator2,
                tsmiRoleNew,
                tsmiRoleEdit,
                tsmiDelete});
            resources.ApplyResources(tsActions, "tsActions");
            tsActions.Name = "tsActions";
            // 
            // cmdPrint
            // 
            cmdPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            cmdPrint.DropDownItems.AddRange(new ToolStripItem[] {
                cmdPrintProductionRoleCast,
                cmdPrintProductionRoleCastWithNote,
                cmdPrintProductionsCast});
            resources.ApplyResources(cmdPrint, "cmdPrint");
            cmdPrint.Name = "cmdPrint";
            // 
            // cmdPrintProductionRoleCast
            // 
            cmdPrintProductionRoleCast.Name = "cmdPrintProductionRoleCast";
            resources.ApplyResources(cmdPrintProductionRoleCast, "cmdPrintProductionRoleCast");
            cmdPrintProductionRoleCast.Click += cmdPrintProductionRoleCast_Click;
            // 
            // cmdPrintProductionRoleCastWithNote
            // 
            cmdPrintProductionRoleCastWithNote.Name = "cmdPrintProductionRoleCastWithNote";
            resources.ApplyResources(cmdPrintProductionRoleCastWithNote, "cmdPrintProductionRoleCastWithNote");
            cmdPrintProductionRoleCastWithNote.Click += cmdPrintProductionRoleCastWithNote_Click;
            // 
            // cmdPrintProductionsCast
            // 
            cmdPrintProductionsCast.Name = "cmdPrintProductionsCast";
            resources.ApplyResources(cmdPrintProductionsCast, "cmdPrintProductionsCast");
            cmdPrintProductionsCast.Click += cmdPrintProductionsCast_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsmiSeason
            // 
            tsmiSeason.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tsmiSeason, "tsmiSeason");
            tsmiSeason.Name = "tsmiSeason";
            tsmiSeason.DropDownItemClicked += tsActionsSeason_DropDownItemClicked;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiWithGuests
            // 
            tsmiWithGuests.CheckOnClick = true;
            tsmiWithGuests.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tsmiWithGuests, "tsmiWithGuests");
            tsmiWithGuests.Name = "tsmiWithGuests";
            tsmiWithGuests.CheckedChanged += tsmiWithGuests_CheckedChanged;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiRoleNew
            // 
            resources.ApplyResources(tsmiRoleNew, "tsmiRoleNew");
            tsmiRoleNew.Name = "tsmiRoleNew";
            tsmiRoleNew.Click += tsActionRoleNew_Click;
            // 
            // tsmiRoleEdit
            // 
            resources.ApplyResources(tsmiRoleEdit, "tsmiRoleEdit");
            tsmiRoleEdit.Name = "tsmiRoleEdit";
            tsmiRoleEdit.Click += tsActionRoleEdit_Click;
            // 
            // tsmiDelete
            // 
            resources.ApplyResources(tsmiDelete, "tsmiDelete");
            tsmiDelete.Name = "tsmiDelete";
            tsmiDelete.Click += tsActionRoleDelete_Click;
            // 
            // fg
            // 
            fg.AllowEditing = false;
            fg.AllowResizing = AllowResizingEnum.None;
            fg.AllowSorting = AllowSortingEnum.None;
            resources.ApplyResources(fg, "fg");
            fg.ContextMenuStrip = ctmsCast;
            fg.DrawMode = DrawModeEnum.OwnerDraw;
            fg.Name = "fg";
            fg.Rows.Count = 0;
            fg.Rows.DefaultSize = 17;
            fg.Rows.Fixed = 0;
            fg.ScrollOptions = ScrollFlags.DelayedScroll;
            fg.MouseEnterCell += fg_MouseEnterCell;
            fg.OwnerDrawCell += fg_OwnerDrawCell;
            fg.KeyDown += fg_KeyDown;
            // 
            // ctmsCast
            // 
            ctmsCast.Items.AddRange(new ToolStripItem[] {
                tsmicCast,
                tsmiCastUnderstudy,
                tsmiCastUnderstudy2,
                tsmicCastDelete,
                tsmicRoleEdit,
                tsmicRoleDelete,
                tsmiEditNote});
            ctmsCast.Name = "ctmsCast";
            resources.ApplyResources(ctmsCast, "ctmsCast");
            ctmsCast.Opening += ctmsCast_Opening;
            // 
            // tsmicCast
            // 
            tsmicCast.Name = "tsmicCast";
            resources.ApplyResources(tsmicCast, "tsmicCast");
            tsmicCast.Tag = "0";
            tsmicCast.Click += tsActionsCast_Click;
            // 
            // tsmiCastUnderstudy
            // 
            tsmiCastUnderstudy.Name = "tsmiCastUnderstudy";
            resources.ApplyResources(tsmiCastUnderstudy, "tsmiCastUnderstudy");
            tsmiCastUnderstudy.Tag = "1";
            tsmiCastUnderstudy.Click += tsActionsCast_Click;
            // 
            // tsmiCastUnderstudy2
            // 
            tsmiCastUnderstudy2.Name = "tsmiCastUnderstudy2";
            resources.ApplyResources(tsmiCastUnderstudy2, "tsmiCastUnderstudy2");
            tsmiCastUnderstudy2.Tag = "2";
            tsmiCastUnderstudy2.Click += tsActionsCast_Click;
            // 
            // tsmicCastDelete
            // 
            resources.ApplyResources(tsmicCastDelete, "tsmicCastDelete");
            tsmicCastDelete.Name = "tsmicCastDelete";
            tsmicCastDelete.Click += tsmicCastDelete_Click;
            // 
            // tsmicRoleEdit
            // 
            tsmicRoleEdit.Name = "tsmicRoleEdit";
            resources.ApplyResources(tsmicRoleEdit, "tsmicRoleEdit");
            tsmicRoleEdit.Click += tsActionRoleEdit_Click;
            // 
            // tsmicRoleDelete
            // 
            resources.ApplyResources(tsmicRoleDelete, "tsmicRoleDelete");
            tsmicRoleDelete.Name = "tsmicRoleDelete";
            tsmicRoleDelete.Click += tsActionRoleDelete_Click;
            // 
            // tsmiEditNote
            // 
            tsmiEditNote.Name = "tsmiEditNote";
            resources.ApplyResources(tsmiEditNote, "tsmiEditNote");
            tsmiEditNote.Click += tsmiEditNote_Click;
            // 
            // toolTip1
            // 
            toolTip1.IsBalloon = true;
            toolTip1.ToolTipIcon = ToolTipIcon.Info;
            // 
            // ctrlDepartmentCast
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(fg);
            Controls.Add(tsActions);
            Name = "ctrlDepartmentCast";
            tsActions.ResumeLayout(false);
            tsActions.PerformLayout();
            ((ISupportInitialize)fg).EndInit();
            ctmsCast.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }

   
}
