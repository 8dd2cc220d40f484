/*
 * Shows a list of contracts in a bound grid. The host sets Vertraege and then calls LoadData,
 * which wraps the list in a sortable binding list behind the grid. On Load, the grid gets fifteen
 * columns. Per-user column settings are applied to the columns that have a caption, and one header
 * menu entry is built for each of those columns. Unbound columns get their values per cell from
 * each row's contract. Contract details can be opened from the link column, by double-click, by
 * key press or from the context menu. Contracts can also be deleted or moved to their next status
 * through the contract service.
 */
#region Using-Direktiven

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Contract;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Printing;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Forms;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Kontakt.Contracts;

#endregion

namespace Jalbeno.Kontakt.Vertraege
{
    public partial class ctrlVertragsListe : UserControl
    {
        /// <summary>
        /// Resolved on first use, which normally happens in InitializeGrid when column 0's
        /// visibility is decided; the same instance then serves attachment checks, deletion and
        /// status changes.
        /// </summary>
        private readonly Lazy<IContractService> m_lazyContractService = new Lazy<IContractService>(() => Dependency.Resolve<IContractService>());

        public ctrlVertragsListe()
        {
            InitializeComponent();
        }

        private void ctrlVertragsListe_Load(object sender, EventArgs e)
        {
            // Returns before any grid setup in the designer, so no services are resolved and no
            // user settings are read there.
            if(DesignUtilities.InDesignMode) return;
            InitializeGrid();

            tsbtnPrintList.Image = ImageResources.GenericPrint;
            // The print bar stays hidden until the host sets ShowPrint to true.
            toolStrip1.Visible = false;
        }

        private void InitializeGrid()
        {
            // A named underlined blue style that makes the "#OPEN#" column look like a hyperlink;
            // clicks on it are handled in fgVertraege_MouseDown.
            var csLink = fgVertraege.Styles.Add("link");
            csLink.Font = new Font(fgVertraege.Font, FontStyle.Underline);
            csLink.ForeColor = Color.Blue;

            fgVertraege.SetJalbenoStyle();

            // Columns are defined by hand because several of them ("#…#" names) are unbound and
            // are filled in fgVertraege_GetUnboundValue.
            fgVertraege.AutoGenerateColumns = false;
            fgVertraege.Cols.Count = 15;
            fgVertraege.ExtendLastCol = true;

            fgVertraege.Cols[0].Caption = String.Empty;
            fgVertraege.Cols[0].Name = "#ATTACHMENT#";
            fgVertraege.Cols[0].DataType = typeof(int);
            fgVertraege.Cols[0].Width = 14;
            // Maps the unbound value 1 to the paper clip; a value of 0 has no entry, so the cell
            // stays blank.
            fgVertraege.Cols[0].ImageMap = new Dictionary<int, Image>
              {
                  { 1, ImageResources.PaperClip_12x12 }
              };
            fgVertraege.Cols[0].ImageAndText = false;
            fgVertraege.Cols[0].ImageAlign = ImageAlignEnum.LeftCenter;
            // The attachment column appears only when the contract service reports an attachment
            // service, and it takes no part in the saved settings below because it has no caption.
            fgVertraege.Cols[0].Visible = m_lazyContractService.Value.IsAttachmentServiceAvailable();

            fgVertraege.Cols[1].Caption = String.Empty;
            fgVertraege.Cols[1].Name = "#OPEN#";
            fgVertraege.Cols[1].Style = csLink;
            fgVertraege.Cols[1].DataType = typeof(string);
            fgVertraege.Cols[1].Width = 50;

            fgVertraege.Cols[2].Caption = ctrlVertragsListe_SR.Column_Period_Caption;
            fgVertraege.Cols[2].Name = "Period";
            fgVertraege.Cols[2].DataType = typeof(Zeitraum);
            fgVertraege.Cols[2].Width = 150;
            fgVertraege.Cols[2].Format = "PrittyPrint";
            fgVertraege.Cols[2].TextAlign = TextAlignEnum.LeftCenter;

            fgVertraege.Cols[3].Caption = ctrlVertragsListe_SR.Column_Person_Caption;
            fgVertraege.Cols[3].Name = "Person";
            fgVertraege.Cols[3].DataType = typeof(ts_DataPersonal);
            fgVertraege.Cols[3].Width = 100;
            fgVertraege.Cols[3].Format = "C";

            fgVertraege.Cols[4].Caption = ctrlVertragsListe_SR.Column_Area_Caption;
            fgVertraege.Cols[4].Name = "ModulGruppe";
            fgVertraege.Cols[4].DataType = typeof(string);
            fgVertraege.Cols[4].Width = 60;

            fgVertraege.Cols[5].Caption = ctrlVertragsListe_SR.Column_ContractType_Caption;
            fgVertraege.Cols[5].Name = "ContractType";
            fgVertraege.Cols[5].DataType = typeof(ts_DataPersContractType);
            fgVertraege.Cols[5].Format = "n";
            fgVertraege.Cols[5].Width = 80;

            fgVertraege.Cols[6].Caption = ctrlVertragsListe_SR.Column_ContractState_Caption;
            fgVertraege.Cols[6].Name = "VertragsStatus";
            fgVertraege.Cols[6].DataType = typeof(ts_DataPersContractStatus);
            fgVertraege.Cols[6].Width = 80;

            fgVertraege.Cols[7].Caption = ctrlVertragsListe_SR.Column_Storniert_Caption;
            fgVertraege.Cols[7].Name = "IsCanceled";
            fgVertraege.Cols[7].DataType = typeof(bool);
            fgVertraege.Cols[7].Width = 50;

            fgVertraege.Cols[8].Caption = ctrlVertragsListe_SR.Column_ContractDescription_Caption;
            fgVertraege.Cols[8].Name = "ContractDescription";
            fgVertraege.Cols[8].DataType = typeof(string);
            fgVertraege.Cols[8].Width = 50;
            
            fgVertraege.Cols[9].Caption = ctrlVertragsListe_SR.Column_ContractNo_Caption;
            fgVertraege.Cols[9].Name = "ExernalContractNo";
            fgVertraege.Cols[9].DataType = typeof(string);
            fgVertraege.Cols[9].Width = 50;

            fgVertraege.Cols[10].Caption = Resources.ctrlVertragsListe_ColumnInternalContractId;
            fgVertraege.Cols[10].Name = "VertragsNr";
            fgVertraege.Cols[10].DataType = typeof(int);
            fgVertraege.Cols[10].Width = 40;
            fgVertraege.Cols[10].Visible = false;

            fgVertraege.Cols[11].Caption = ctrlVertragsListe_SR.Column_Information_Caption;
            fgVertraege.Cols[11].Name = "#INFORMATIONEN#";
            fgVertraege.Cols[11].DataType = typeof(string);

            fgVertraege.Cols[12].Caption = Resources.ctrlVertragsListe_BudgetColumnCaption;
            fgVertraege.Cols[12].Name = "#Budget#";
            fgVertraege.Cols[12].DataType = typeof (string);
            fgVertraege.Cols[12].Visible = false;

            fgVertraege.Cols[13].Caption = Resources.ctrlVertragsListe_InternalNoteColumnCaption;
            fgVertraege.Cols[13].Name = "#InternalNote#";
            fgVertraege.Cols[13].DataType = typeof (string);
            fgVertraege.Cols[13].Visible = false;

            fgVertraege.Cols[14].Caption = Resources.ctrlVertragsListe_ColumnAgency_Caption;
            fgVertraege.Cols[14].Name = "#Agency#";
            fgVertraege.Cols[14].DataType = typeof (string);
            fgVertraege.Cols[14].Visible = false;

            // Reads the saved list for this control's Name; a user without a saved list gets a
            // snapshot of the defaults just set up, so the loop below then changes nothing.
            var colSettings = ts_DataSetting_C.GetUserSetting<List<ColumnsSettings>>(this.Name, "ColumnSettings", null);
            if (colSettings == null)
            {
                colSettings = GetColumnSettings();
            }

            // ToDictionary throws on duplicate names; the column names assigned above are all
            // distinct, so a snapshot from GetColumnSettings is accepted.
            var dict = colSettings.ToDictionary(n => n.Name);

            ColumnsSettings settings;
            foreach (Column c in fgVertraege.Cols)
            {
                // Columns with an empty caption (attachment and "#OPEN#") are skipped, so they
                // keep their fixed setup and get no entry in the header menu.
                if (!String.IsNullOrEmpty(c.Caption))
                {
                    // Apply settings, if exist
                    if (dict.TryGetValue(c.Name, out settings))
                    { // Exist
                        c.Visible  = settings.IsVisible;
                        c.Width    = settings.Width;
                    }
                    // Build menus for columns visibility settings:
                    var menuitem = new ToolStripMenuItem(c.Caption, null, ColClick)
                                    {
                                        CheckOnClick = true,
                                        Tag          = c,
                                        Checked      = c.Visible
                                    };
                    // Each item holds its Column in Tag and starts checked to match the visibility
                    // just applied, which ColClick relies on.
                    mnuHeader.Items.Add(menuitem);
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of every grid column in grid order, including the captionless ones.
        /// DisplayIndex is the position in Cols, so "Period" gets DisplayIndex 2 and Width 150
        /// unless the user resized it.
        /// </summary>
        private List<ColumnsSettings> GetColumnSettings()
        {
            var cols = new List<ColumnsSettings>(fgVertraege.Cols.Count);
            int d = 0;
            foreach (Column c in fgVertraege.Cols)
            {
                cols.Add(new ColumnsSettings
                             {
                                 Name         = c.Name, 
                                 DisplayIndex = d, 
                                 IsVisible    = c.Visible, 
                                 Width        = c.Width
                             });
                d++;
            }

            return cols;
        }

        /// <summary>
        /// Applies the toggled visibility and then saves a fresh snapshot of all columns. Widths
        /// the user has changed since loading are stored at the same time.
        /// </summary>
        private void ColClick(Object sender, EventArgs eventArgs)
        {
            var oMenu = (ToolStripMenuItem) sender;
            var col = (Column) oMenu.Tag;
            col.Visible = oMenu.Checked;

            var cols = GetColumnSettings();
            ts_DataSetting_C.SetUserSetting(this.Name, "ColumnSettings", cols.ToArray());
        }

        private void fgVertraege_BeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {
            // MouseRow is read before the grid handles the click, so the menu choice and the
            // cursor move below use the row under the pointer.
            var iRow = fgVertraege.MouseRow;
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on a fixed (header) row offers the column visibility menu; any
                // other row gets the contract actions.
                if (iRow < fgVertraege.Rows.Fixed)
                {
                    fgVertraege.ContextMenuStrip = mnuHeader;
                }
                else
                {
                    fgVertraege.ContextMenuStrip = mnuContractActions;
                    // Moves the cursor to the clicked row first, so that open and delete from the
                    // menu act on that row and not on the one selected before.
                    fgVertraege.Row = iRow;
                }
            }
        }

        public bool ShowPrint
        {
            get { return toolStrip1.Visible; }
            set { toolStrip1.Visible = value; }
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            // Null is stored as an empty string, so the getter never returns null.
            set { lblCaption.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Setting this alone does not refresh the grid; LoadData must be called afterwards.
        /// </summary>
        public IList<IContractInformation> Vertraege
        {
            get { return m_vertraege; }
            set { m_vertraege = value; }
        }

        public IEnumerable<IContractInformation> SelectedContracts
        {
            get
            {
                // Evaluated each time it is enumerated. Selected rows whose DataSource is not a
                // contract, such as a fixed row, are dropped.
                return from contract in fgVertraege.Rows.Selected.OfType<Row>().Select(r => r.DataSource)
                       where contract is IContractInformation
                       select (IContractInformation)contract;
            }
        }

        public C1FlexGrid Grid
        {
            get { return fgVertraege; }
        }

        /// <summary>
        /// Turns on the display of the errors reported by fgVertraege_GetCellErrorInfo.
        /// </summary>
        public bool ShowErrors
        {
            get { return fgVertraege.ShowErrors; }
            set { fgVertraege.ShowErrors = value; }
        }

        public void LoadData()
        {
            // A new list wrapper is bound on each call, so the grid shows the current contents of
            // Vertraege and column sorting works on it.
            bsContracts.DataSource = new SortableBindingList<IContractInformation>(m_vertraege);
        }

        private void fgVertraege_GetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            // Rows without a contract as DataSource leave the value unset; each case below fills
            // only its own column.
            var col = fgVertraege.Cols[e.Col];
            var ci = fgVertraege.Rows[e.Row].DataSource as IContractInformation;

            if(ci == null) return;

            switch (col.Name)
            {
                case "#OPEN#":
                    e.Value = ctrlVertragsListe_SR.Open;
                    break;
                case "#INFORMATIONEN#":
                    e.Value = ci.GetAdditionalContractInformation();
                    break;
                case "#InternalNote#":
                    if(ci.ContractDetail != null)
                    {
                        // Newlines in the note are replaced with spaces so the note stays on one
                        // grid line.
                        var note = ci.ContractDetail.Memo6;
                        if (!String.IsNullOrEmpty(note))
                        {
                            e.Value = note.Replace("\n", " ");
                        }
                    }
                    break;
                case "#Budget#":
                    // The budget is filled in only for budget-relevant contracts whose period
                    // start falls in a known season. The costs are calculated over that season's
                    // period and shown with two decimals (1234.5 becomes "1,234.50" under an en-US
                    // culture).
                    if(ci.ContractData.IsBudgetRelevant)
                    {
                        var season = ts_DataSpielzeit_C.GetSeasonFromDate(ci.Period.Start);
                        if (season != null)
                        {
                            e.Value = Contract.Budget.ContractCosts.CalculateContract(ci.ContractData, season.Period).ToString("N2");
                        }
                    }
                    break;
                case "#ATTACHMENT#":
                    // Any case other than an available service with attachments yields 0, which
                    // the image map shows as blank.
                    if (m_lazyContractService.Value.IsAttachmentServiceAvailable() && m_lazyContractService.Value.HasAttachments(ci.ContractData))
                    {
                        e.Value = 1;
                    }
                    else
                    {
                        e.Value = 0;
                    }
                    break;
                case "#Agency#":
                    // Both the detail and its agency may be absent; the cell is then left empty.
                    if (ci.ContractData.ContractDetail != null && ci.ContractData.ContractDetail.Agentur != null)
                    {
                        e.Value = ci.ContractData.ContractDetail.Agentur.Suchname;
                    }
                    break;
            }
        }

        private void fgVertraege_GetCellErrorInfo(object sender, GetErrorInfoEventArgs e)
        {
            // Marks the period of a contract that starts after its end, the error the contract's
            // validation reports for it.
            if (fgVertraege.Cols[e.Col].Name != "Period")
                return;
            var ci = fgVertraege.Rows[e.Row].DataSource as IContractInformation;
            if (ci == null || ci.ContractData == null)
                return;
            var contract = ci.ContractData;
            // Set only when both dates exist and the start is strictly later. A contract running
            // from the 10th to the 5th is marked, while equal dates or a missing bound leave the
            // cell clear.
            if (contract.Von.HasValue && contract.Bis.HasValue && contract.Von.Value > contract.Bis.Value)
                e.ErrorText = ctrlVertragsListe_SR.Error_StartAfterEnd;
        }

        private void fgVertraege_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var row = fgVertraege.MouseRow;
            // Row 0 is the header and a pointer below the last row yields an index out of range;
            // both are ignored.
            if (row <= 0 || row >= fgVertraege.Rows.Count)
            {
                return;
            }
            var ci = fgVertraege.Rows[row].DataSource as IContractInformation;
            ShowDetails(ci);
        }

        private void ShowDetails(IContractInformation ci)
        {
            // Resolves the view service on each call and opens the underlying contract data.
            Dependency.Resolve<IContractViewService>().ShowContract(ci.ContractData);
        }

        private IMessageService m_msgService;
        private IList<IContractInformation> m_vertraege;

        private IMessageService MessageService
        {
            // Resolved once on first use and then cached in m_msgService.
            get { return m_msgService ?? (m_msgService = Dependency.Resolve<IMessageService>()); }
        }

        private bool DeleteContract(ts_DataPersContract contract)
        {
            // A null contract is reported as not deleted without asking the user.
            if (contract != null)
            {
                try
                {
                    return m_lazyContractService.Value.AskAndDeleteContract(contract);
                }
                catch (Exception ex)
                {
                    // Any failure is shown to the user and reported as false, so the caller keeps
                    // the row in the list.
                    MessageService.ShowError(ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Öffnet den aktuellen Vertrag bei einem Tastendruck
        /// </summary>
        /// <param name="sender">Quelle des Events</param>
        /// <param name="e">Das Ereignis der Taste</param>
        private void fgVertraege_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any character key opens the cursor row; header and out-of-range rows are ignored.
            var row = fgVertraege.Row;
            if (row <= 0 || row >= fgVertraege.Rows.Count)
            {
                return;
            }
            var ci = (IContractInformation)fgVertraege.Rows[row].DataSource;
            ShowDetails(ci);
        }

        /// <summary>
        /// Löscht den aktuellen Vertrag über das Kontextmenü
        /// </summary>
        /// <param name="sender">Quelle des Events</param>
        /// <param name="e">Die Ereignisdaten</param>
        private void mnuDeleteContract_Click(object sender, EventArgs e)
        {
            var row = fgVertraege.Row;
            if (row > 0 && row < fgVertraege.Rows.Count)
            {
                var ci = fgVertraege.Rows[row].DataSource as IContractInformation;
                if (DeleteContract(ci.ContractData))
                {
                    // RemoveCurrent drops the binding source's current item, so this relies on its
                    // Position pointing at the same contract as the grid's cursor row.
                    bsContracts.RemoveCurrent();
                }
            }
        }
        private void fgVertraege_KeyDown(object sender, KeyEventArgs e)
        {
            // The Apps (context menu) key opens the contract actions only when the cursor is on a
            // data row.
            if (e.KeyCode == Keys.Apps && fgVertraege.Row >= fgVertraege.Rows.Fixed)
            {
                // Get the Left,Bottom position of current focus cell:
                var myRect = fgVertraege.GetCellRect(fgVertraege.Row, fgVertraege.Col);

                // Clears the grid's own menu so the key does not also show whichever strip the
                // last right-click assigned. The actions then open at the bottom-left corner of
                // the current cell.
                fgVertraege.ContextMenuStrip = null;
                mnuContractActions.Show(fgVertraege, new Point(myRect.Left, myRect.Bottom));
                e.Handled = true;
            }
        }

        public void DeleteCurrent()
        {
            // Same row checks and removal as the context menu delete, exposed for the host.
            var row = fgVertraege.Row;
            if (row <= 0 || row >= fgVertraege.Rows.Count)
            {
                return;
            }
            var ci = (IContractInformation)fgVertraege.Rows[row].DataSource;
            if (DeleteContract(ci.ContractData))
            {
                bsContracts.RemoveCurrent();
            }
        }

        public void SetSelectedToNextStatus()
        {
            // Walks every selected range from top to bottom row, inclusive, and asks the service
            // to advance each contract's status. The grid is not refreshed here.
            var ranges = fgVertraege.GetSelections();
            foreach (var selection in ranges)
            {
                int topRow = selection.TopRow;
                int bottomRow = selection.BottomRow;

                for (int i = topRow; i <= bottomRow; i++)
                {
                    var contractInformation = ((IContractInformation)this.fgVertraege.Rows[i].DataSource);
                    m_lazyContractService.Value.SetNextStatus(contractInformation.ContractData);
                }
            }
        }

        private void fgVertraege_MouseDown(object sender, MouseEventArgs e)
        {
            var info = fgVertraege.HitTest(e.X, e.Y);
            // Only a left or right press on a cell of the link column in a data row opens the
            // contract; GetDataIndex is negative for header rows.
            if (info.Type == HitTestTypeEnum.Cell
                && fgVertraege.Cols[info.Column].Name == "#OPEN#"
                && fgVertraege.GetDataIndex(info.Row) >= 0)
            {
                var ci = fgVertraege.Rows[info.Row].DataSource as IContractInformation;
                ShowDetails(ci);
            }
        }

        private void mnuOpenContract_Click(object sender, EventArgs e)
        {
            // Maps the cursor row to its index in the binding source, which differs from the grid
            // row because of the header and any sorting; a negative index means no data row.
            var dataIndex = fgVertraege.GetDataIndex();
            if (dataIndex >= 0)
            {
                var ci = bsContracts[dataIndex] as IContractInformation;
                ShowDetails(ci);
            }
        }

        private void fgVertraege_BeforeSort(object sender, SortColEventArgs e)
        {
            // Column 1 is the unbound "#OPEN#" link column, which has no data to sort on, so it is
            // sorted by its displayed text and the default sort is suppressed.
            if(e.Col == 1)
            {
                fgVertraege.Sort(e.Order | SortFlags.AsDisplayed, e.Col);
                e.Handled = true;
            }
        }

        private void tsbtnPrintList_Click(object sender, EventArgs e)
        {
            // Opens the print dialog for the grid as it is currently shown, with the preview as
            // the default output.
            var dlg = new frmGridPrintDialog(fgVertraege, new GridPrintOptions
            {
                DefaultOutputFunction = OutputFunction.View, 
                DialogCaption         = Resources.ctrlVertragsListe_PrintList_DialogCaption, 
                DocumentCaption       = Resources.ctrlVertragsListe_PrintList_DocumentHeader
            });
            dlg.ShowDialog();
        }
    }
}
