/*
 * Filters contract confirmations by season, document type, person, contract type, production and a
 * tracking option, loads them and shows one grid row per confirmation, with one date column per
 * tracking status. Load fills the choice lists, creates the cell styles and the seven fixed
 * columns, builds the document type to status map and then calls FillGrid. FillGrid rebuilds the
 * status columns and m_statusColDict, loads m_contractConfirmations and has FillGridRows and
 * AddContractDocument write the cells. Rows carry their confirmation, status columns their status
 * and cells their tracking entry as user data, which the edit, delete, note, drawing and mail
 * handlers read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using C1.Win.C1FlexGrid;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Vertraege;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Core;
using Jalbeno.Framework.Extensions;
using Jalbeno.Core.InversionOfControl;
using System.Drawing;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.Core.Mailing;
using Jalbeno.Framework.Forms.GridManager;

namespace Jalbeno.Kontakt.Contracts
{
    [ViewInfo(Name = "ContractTrackingView", Id = "Jalbeno.Kontakt.Contracts.ContractTrackingView")]
    public partial class ContractTrackingView : ViewBase
    {
        /// <summary>
        /// Passed together with m_mailParameterSettingsInfo to MailReceiverSelector.SendMail by
        /// both SendMail and SendGroupedMail.
        /// </summary>
        private readonly SettingsInfo m_mailingSettingsInfo = new SettingsInfo
        {
            Context = "ContractTracking",
            Key = "MailingInformation",
            Section = "ContractTracking"
        };

        private readonly SettingsInfo m_mailParameterSettingsInfo = new SettingsInfo
        {
            Context = "ContractTracking",
            Key = "mailParameter",
            Section = "ContractTracking"
        };

        /// <summary>
        /// Maps each status shown as a column to its grid column index; rebuilt on every FillGrid
        /// and read by AddContractDocument.
        /// </summary>
        private Dictionary<ts_DataPersContractDateStatus, int> m_statusColDict;
        /// <summary>
        /// Gets the fixed-column back colour in Load, so status cells outside the row's workflow
        /// look like header cells.
        /// </summary>
        private CellStyle m_noEntrycellStyle;
        private CellStyle m_entrycellStyle;
        private CellStyle m_beforeDeadlineStyle;
        private CellStyle m_afterDeadlineStyle;
        /// <summary>
        /// For each document type, the set of statuses in its tracking workflow. Built once in Load
        /// before the first FillGrid; AddContractDocument and fgTracking_StartEdit index it by a
        /// row's document type.
        /// </summary>
        private IDictionary<ts_DataPersContractConfirmation.ts_DocumentType, HashSet<ts_DataPersContractDateStatus>> m_documentTypeStatisdict;
        private IMessageService m_messageService;
        /// <summary>
        /// Confirmations from the last load that got past both early returns in FillGrid; null
        /// until then. The mail helpers read it.
        /// </summary>
        private ts_DataPersContractConfirmation_C m_contractConfirmations;
        private IContactService m_contactService;
        private ISettingsService m_settingsService;

        public ContractTrackingView([NotNull]ISettingsService settingsService, [NotNull]IContactService contactService)
        {
            // Must run first, because every statement below uses the controls it creates.
            InitializeComponent();
            m_settingsService = settingsService;
            m_contactService = contactService;

            // ContractType
            cboContractType.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            cboContractType.Properties.DisplayMember = "Name";
            cboContractType.Properties.NullText = String.Empty;
            cboContractType.Properties.ShowHeader = false;
            cboContractType.Properties.ShowFooter = false;
            // The contract type and person lists get no data source here; their Enter handlers
            // load them on first focus.
            EditorButtonTools.MakeNullableFilter(cboContractType);

            // Person
            cboPerson.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Suchname"));
            cboPerson.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Vorname"));
            cboPerson.Properties.DisplayMember = "Suchname";
            cboPerson.Properties.NullText = String.Empty;
            cboPerson.Properties.ShowHeader = false;
            cboPerson.Properties.ShowFooter = false;
            EditorButtonTools.MakeNullableFilter(cboPerson);

            // Produktion
            cboProduction.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Titel"));
            cboProduction.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Inszenierung"));
            cboProduction.Properties.DisplayMember = "Titel";
            cboProduction.Properties.NullText = String.Empty;
            cboProduction.Properties.ShowHeader = false;
            cboProduction.Properties.ShowFooter = false;
            // The production list is filled by cboSeasons_EditValueChanged, so it stays empty
            // until the season checks change.
            EditorButtonTools.MakeNullableFilter(cboProduction);

            // CheckedComboBoxen
            cboSeasons.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboSeasons.Properties.SelectAllItemVisible = false;

            cboDokementType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboDokementType.Properties.SelectAllItemVisible = false;
            
            btnOpenContract.Image = ImageResources.Contract;
            btnOpenDocument.Image = ImageResources.Document;
        }

        [NotNull]
        private IList<ts_DataSpielzeit> GetCheckedSeasons()
        {
            // Each item's Value is the season object put there in Load. Only fully Checked items
            // count.
            var seasons =
                cboSeasons.Properties.Items.OfType<DevExpress.XtraEditors.Controls.CheckedListBoxItem>()
                    .Where(i => i.CheckState == System.Windows.Forms.CheckState.Checked)
                    .Select(i => (ts_DataSpielzeit)i.Value)
                    .ToList();
            return seasons;
        }

        /// <summary>
        /// Gibt alle angehackten Dokumenttypen zurück.
        /// </summary>
        [NotNull]
        private IList<ts_DataPersContractConfirmation.ts_DocumentType> GetCheckedDocumentTyps()
        {
            // Item values are the key/text pairs built in Load from EnumToList, so the key is the
            // document type.
            var documentTyps =
                cboDokementType.Properties.Items.OfType<DevExpress.XtraEditors.Controls.CheckedListBoxItem>()
                    .Where(i => i.CheckState == System.Windows.Forms.CheckState.Checked)
                    .Select(i => ((KeyValuePair<ts_DataPersContractConfirmation.ts_DocumentType, string>)i.Value).Key)
                    .ToList();
            return documentTyps;
        }

        private void cboSeasons_EditValueChanged(object sender, EventArgs e)
        {
            // Runs on every change of the season checks and replaces the production list with the
            // productions of the seasons checked right now.
            cboProduction.Properties.DataSource = new ts_DataStueck_C
                (ts_evt.aktConnection, new ProductionFilter
            {
                Seasons = GetCheckedSeasons()
            });
        }

        /// <summary>
        /// The season items are created already checked, so the view loads with current seasons
        /// selected. Adding them may also raise cboSeasons_EditValueChanged.
        /// </summary>
        private void ContractTrackingView_Load(object sender, EventArgs e)
        {
            // gewählte Spielzeiten füllen
            cboSeasons.Properties.Items.AddRange(ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeiten)
                .Select(n => new DevExpress.XtraEditors.Controls.CheckedListBoxItem
                                 (n, n.Name, n.Ende >= DateTime.Today ? CheckState.Checked : CheckState.Unchecked))
                .ToArray());

            // gewählten Dokumenttypen füllen
            cboDokementType.Properties.Items.AddRange(ts_Tools.EnumToList(new ts_DataPersContractConfirmation.ts_DocumentType[] {})
                .Select(n=> new DevExpress.XtraEditors.Controls.CheckedListBoxItem
                (n, n.Value, CheckState.Checked))
                .ToArray());

            // Cellstyles
            m_noEntrycellStyle = fgTracking.Styles.Add("noEntry", fgTracking.Styles.Normal);
            m_noEntrycellStyle.BackColor = fgTracking.Styles.Fixed.BackColor;

            m_entrycellStyle = fgTracking.Styles.Add("Entry", fgTracking.Styles.Normal);
            m_entrycellStyle.DataType = typeof(DateTime);
            m_entrycellStyle.Format = "d";
            m_entrycellStyle.TextAlign = TextAlignEnum.RightCenter;

            // Based on the "Entry" style, so it keeps the date format and right alignment and only
            // changes the text colour. Green marks a deadline not yet passed, coral a passed one.
            m_beforeDeadlineStyle = fgTracking.Styles.Add("beforeDeadline", "Entry");
            m_beforeDeadlineStyle.ForeColor = Color.DarkSeaGreen;

            m_afterDeadlineStyle = fgTracking.Styles.Add("afterDeadline", "Entry");
            m_afterDeadlineStyle.ForeColor = Color.LightCoral;

            // Spalten füllen
            fgTracking.Cols.Count = 7;
            fgTracking.Cols.Fixed = 7;
            // Custom merging lets the MergedRanges added in FillGridRows take effect on these
            // fixed columns.
            fgTracking.AllowMergingFixed = AllowMergingEnum.Custom;

            // Spaltenbreiten
            fgTracking.Cols[0].Width = 100;
            fgTracking.Cols[1].Width = 100;
            fgTracking.Cols[2].Width = 100;
            fgTracking.Cols[3].Width = 100;
            fgTracking.Cols[4].Width = 100;
            fgTracking.Cols[5].Width = 100;
            // Hidden until AddContractDocument writes a status into it and widens it.
            fgTracking.Cols[6].Width = 0;

            fgTracking.Cols[0].Caption = Properties.Resources.ContractTrackingView_ColumnPersonCaption;
            fgTracking.Cols[1].Caption = Properties.Resources.ContractTrackingView_ColumnContracttypeCaption;
            fgTracking.Cols[2].Caption = Properties.Resources.ContractTrackingView_ColumnPeriodCaption;
            fgTracking.Cols[3].Caption = Properties.Resources.ContractTrackingView_ColumnDocumentCaption;
            fgTracking.Cols[4].Caption = Properties.Resources.ContractTrackingView_ColumnSubject;
            fgTracking.Cols[5].Caption = Properties.Resources.ContractTrackingView_ColumnDateCaption;
            fgTracking.Cols[6].Caption = Jalbeno.Core.Properties.Resources.ContractTrackingView_ColumnNotinWorkflow;

            // Berechtigung prüfen
            fgTracking.AllowEditing = ts_evt.Security.User.UserGroups.Any(
                ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Vertraege &&
                ((ContractDataPermissions)ug.OptionsFlag).IsFlaggedWith(ContractDataPermissions.UpdateContractInformation));

            // HashSet Documenttyp / Statustyp
            GetDocumenttypeStatusDict();
            FillGrid();
        }

        private ts_Module Module { get { return ts_Module.Kontakt; } }

        private void FillGrid()
        {
            // Cleared first because FillGridRows adds fresh merge ranges for the new rows.
            fgTracking.MergedRanges.Clear();

            IList<ts_DataPersContractConfirmation.ts_DocumentType> checkedDocumentTyps = GetCheckedDocumentTyps();
            // With no document type checked nothing more happens: no columns are rebuilt and no
            // data is loaded.
            if (!checkedDocumentTyps.Any()) { return; }

            // Documentypes
            HashSet<ts_DataPersContractConfirmation.ts_DocumentType> documenttypes = new HashSet<ts_DataPersContractConfirmation.ts_DocumentType>(checkedDocumentTyps);

            // StatusSpalten
            IList<ts_DataPersContractDateStatus> spaltenUeberschriften;
            // Show all lists every tracking status ordered by Sort. Otherwise only statuses from
            // workflow entries of the checked document types are listed, each once.
            if(chkShowAll.Checked)
            {
               spaltenUeberschriften = 
                    ts_evt.BasicCache.GetData_C<ts_DataPersContractDateStatus_C>(ts_BasicData.AlleVertragVerfolgungsStatus)
                                      .OrderBy(n => n.Sort)
                                      .ToList();
            }
            else
            {
            
                var allStatus = ts_evt.BasicCache.GetData_C<ts_DataPersContractTrackingWorkflow_C>(ts_BasicData.ContractTrackingWorkflow);
                spaltenUeberschriften =
                    allStatus.Where(n => documenttypes.Contains(n.DocumentType))
                        .Select(n => n.ContractTrackingStatus)
                        .Distinct()
                        .OrderBy(n => n.Sort)
                        .ToList();
            }
            
            // Spalten und Userdata definieren
            m_statusColDict = new Dictionary<ts_DataPersContractDateStatus, int>(spaltenUeberschriften.Count);
            // Shrinking to the fixed count first drops the status columns of the previous load
            // before the new set is added.
            fgTracking.Cols.Count = fgTracking.Cols.Fixed;
            fgTracking.Cols.Count = fgTracking.Cols.Fixed + spaltenUeberschriften.Count;
            // With 7 fixed columns and 3 statuses, the statuses land in columns 7, 8 and 9.
            int colIndex = fgTracking.Cols.Fixed;
            foreach (var spaltenUeberschrift in spaltenUeberschriften)
            {
                m_statusColDict.Add(spaltenUeberschrift, colIndex);

                fgTracking.Cols[colIndex].Width = 110;
                // fgTracking_StartEdit and GetOrAdd read the column's status back from here.
                fgTracking.Cols[colIndex].UserData = spaltenUeberschrift;
                fgTracking[0, colIndex] = spaltenUeberschrift.Name;
                fgTracking.Cols[colIndex].Format = "d";
                fgTracking.Cols[colIndex].DataType = typeof(DateTime?);

                colIndex++;
            }
            
            // Zeilen löschen
            fgTracking.Rows.Count = 1;

            // Contracts laden
            IList<ts_DataSpielzeit> selectedSaisons = GetCheckedSeasons();
            // With no season checked the new column headers show but no rows, and
            // m_contractConfirmations keeps the previous load.
            if (!selectedSaisons.Any()) {return;}

            // Spans from the earliest season start to the latest season end, so the gaps between
            // checked seasons that are not adjacent are included.
            Zeitraum period = new Zeitraum(selectedSaisons.Min(n => n.Start), selectedSaisons.Max(n => n.Ende));
            var contractFilter = new ContractFilter() { Modul = Module, Period = period, WithCanceled = false};
            // Each lookup that has a value narrows the contracts to that single person, contract
            // type or production.
            if (null != cboPerson.EditValue)
            {
                contractFilter.Persons = new[] { (ts_DataPersonal)cboPerson.EditValue };
            }

            if (null != cboContractType.EditValue)
            {
                contractFilter.ContractTypes = new[] { (ts_DataPersContractType)cboContractType.EditValue };
            }

            if (null != cboProduction.EditValue)
            {
                contractFilter.Productions = new[] { (ts_DataStueck)cboProduction.EditValue };
            }
            
            var contractConfirmationFilter = new PersContractConfirmationFilter()
            {
                Contracts = new ts_DataPersContract_C(ts_evt.aktConnection, contractFilter),
                Documenttypes = documenttypes
            };

            // The All option sets nothing, so the filter keeps its default.
            if (rbDoTo.Checked)
            {
                contractConfirmationFilter.Filter = PersContractConfirmationFilter.TrackingFilter.AbTo;
            }
            else if (rbDoToCurrentUser.Checked)
            {
                contractConfirmationFilter.Filter = PersContractConfirmationFilter.TrackingFilter.AbToDataGroup;
            }
            else if (rbNoTracking.Checked)
            {
                contractConfirmationFilter.Filter = PersContractConfirmationFilter.TrackingFilter.AbNoTracking;
            }
            else if (rbTrackingInProcess.Checked)
            {
                contractConfirmationFilter.Filter = PersContractConfirmationFilter.TrackingFilter.AbTrackingInProgress;
            }
            else if(rbDealLine.Checked)
            {
                int days;
                // The deadline option only filters when the day text is an integer: 14 sets the
                // date to today minus 14 days, and text that does not parse leaves the filter
                // without a date.
                if (Int32.TryParse(cboDays.Text, out days))
                {
                    contractConfirmationFilter.LastStatusOlderDate = DateTime.Today.AddDays(-days);
                }
            }
            

            m_contractConfirmations = new ts_DataPersContractConfirmation_C(ts_evt.aktConnection, contractConfirmationFilter);
            // One extra row for the header. LoadTracking must run before FillGridRows, because
            // AddContractDocument walks each confirmation's ContractTrackings.
            fgTracking.Rows.Count = m_contractConfirmations.Count + 1;
            m_contractConfirmations.LoadTracking();
            FillGridRows();

            
        }
        /// <summary>
        /// Adds every document type enum value. Types without workflow entries get an empty set
        /// from the lookup, so indexing the map by any document type finds a key.
        /// </summary>
        private void GetDocumenttypeStatusDict()
        {
            m_documentTypeStatisdict = new Dictionary<ts_DataPersContractConfirmation.ts_DocumentType, HashSet<ts_DataPersContractDateStatus>>();
            var type_statusCollection = ts_evt.BasicCache.GetData_C<ts_DataPersContractTrackingWorkflow_C>(ts_BasicData.ContractTrackingWorkflow).ToLookup(n => n.DocumentType);
            foreach (ts_DataPersContractConfirmation.ts_DocumentType type in ts_Tools.EnumToList(new ts_DataPersContractConfirmation.ts_DocumentType[] { }).Select(n => n.Key))
            {
                m_documentTypeStatisdict.Add(type, type_statusCollection[type].Select(n => n.ContractTrackingStatus).ToHashSet());
            }
        }

        /// <summary>
        /// Orders rows by person name, then by contract in first-seen order, then by creation date.
        /// Columns 1 and 2 are merged over the rows of one contract and column 0 over the rows of
        /// one person name. A person with two contracts of two confirmations each fills rows 1 to
        /// 4: column 0 merges 1–4, and columns 1 and 2 merge 1–2 and 3–4.
        /// </summary>
        private void FillGridRows()
        {
            int row = 1;

            // Gruppiert nach Personname
            foreach (var personGrouping in m_contractConfirmations.GroupBy(n => n.Contract.PersonName).OrderBy(n => n.Key))
            {
                int mergeStartRowA = row;
                // Danach nach Vertrag
                foreach (var contractGrouping in personGrouping.GroupBy(n => n.Contract))
                {
                    int mergeStartRowB = row;
                    // Danach nach Erstellungsdatum
                    foreach (var confirmation in contractGrouping.OrderBy(n => n.CreateAt))
                    {
                        row = AddContractDocument(row, confirmation);
                    }

                    // A group of a single row has mergeStartRowB equal to row - 1 and gets no
                    // merge.
                    if (mergeStartRowB != row - 1)
                    {
                        fgTracking.MergedRanges.Add(fgTracking.GetCellRange( mergeStartRowB, 1, row -1, 1));
                        fgTracking.MergedRanges.Add(fgTracking.GetCellRange( mergeStartRowB, 2, row -1, 2));
                    }
                }

                if (mergeStartRowA != row - 1)
                {
                    fgTracking.MergedRanges.Add(fgTracking.GetCellRange( mergeStartRowA, 0, row - 1, 0));
                }
            }
        }
        /// <summary>
        /// Writes the fixed cells and tracking cells of one row and returns the next row index.
        /// OpenDocument also calls it to redraw a row in place and ignores the return value.
        /// </summary>
        private int AddContractDocument(int row, ts_DataPersContractConfirmation c)
        {
            fgTracking.Rows[row].UserData = c;
            fgTracking.SetData(row, 0, c.Contract.PersonName);
            fgTracking.SetData(row, 1, c.Contract.ContractType.Name);
            fgTracking.SetData(row, 2, c.Contract.Period.ToString("MM/yy"));
            fgTracking.SetData(row, 3, c.DocumentType.ConvertToString());
            fgTracking.SetData(row, 4, c.Subject);
            fgTracking.SetData(row, 5, c.CreateAt.ToShortDateString());

            //Arbeitsgruppen
            if(!ts_evt.Security.User.UserGroups.Any(ug=>
                ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Vertraege &&
                ug.Gruppe == c.Contract.ModulGruppe &&
                ((ContractDataPermissions)ug.OptionsFlag).IsFlaggedWith(ContractDataPermissions.UpdateContractInformation)))
            {
                fgTracking.Rows[row].AllowEditing = false;
            }

            //Zelleninhalt zu den Eigenschaften des Status passend machen
            var valsToTest = m_documentTypeStatisdict[c.DocumentType];

            // For each tracking entry, every status column first gets the entry style if its
            // status belongs to this document type's workflow and the no-entry style if not. A
            // confirmation without tracking entries gets no styles here.
            foreach (ts_DataPersContractTracking trackingEntry in c.ContractTrackings)
            {
                foreach (var pair in m_statusColDict)
                {
                    fgTracking.SetCellStyle(row, pair.Value, valsToTest.Contains(pair.Key)
                                                  ? m_entrycellStyle
                                                  : m_noEntrycellStyle);
                }

                //Spalten in der der Eintrag liegt finden
                int colToSet;
                // An entry whose status has a column goes there; a dated entry whose status has no
                // column is written as short name and date into column 6.
                if (m_statusColDict.TryGetValue(trackingEntry.ContractTrackingStatus, out colToSet))
                {
                    SetCellEntry(row, colToSet, trackingEntry);
                }
                else if (trackingEntry.TrackingDate != null)
                {
                    string oldValues = string.Empty;
                    if (fgTracking.GetData(row, 6) != null)
                    {
                        oldValues = fgTracking.GetData(row, 6).ToString();
                    }
                    // Joins the new status to the earlier text of column 6 with "/", then widens
                    // the column so it becomes visible.
                    oldValues = oldValues.Add(trackingEntry.ContractTrackingStatus.NameShort + ":" + trackingEntry.TrackingDate.Value.ToString("d"), "/");
                    fgTracking.SetData(row, 6, oldValues);
                    fgTracking.Cols[6].Width = 110;

                }
            }
            
            row++;
            return row;
        }

        private void SetCellEntry(int row, int col, ts_DataPersContractTracking entry)
        {
            // A tracking date takes precedence and keeps the current cell style. Otherwise the
            // deadline is shown: a deadline of today or later is green, one before today is coral.
            if (entry.TrackingDate != null)
            {
                fgTracking.SetData(row, col, entry.TrackingDate);
            }
            else if (entry.DeadlineDate != null)
            {
                if (entry.DeadlineDate.Value >= DateTime.Today)
                    fgTracking.SetCellStyle(row, col, m_beforeDeadlineStyle);
                else
                    fgTracking.SetCellStyle(row, col, m_afterDeadlineStyle);

                fgTracking.SetData(row, col, entry.DeadlineDate);
            }
            // The entry is kept even when both dates are null, so drawing, notes and delete still
            // find it.
            fgTracking.SetUserData(row, col, entry);
        }
        /// <summary>
        /// Only a value that parses as a date is stored and saved; the cell then takes the plain
        /// entry style.
        /// </summary>
        private void fgTracking_AfterEdit(object sender, RowColEventArgs e)
        {
            object cellValue = fgTracking.GetData(e.Row, e.Col);
            DateTime date;
            if (cellValue != null && DateTime.TryParse(cellValue.ToString(), out date))
            {
                AddSetDate(e.Row, e.Col, date);
                fgTracking.SetCellStyle(e.Row, e.Col, m_entrycellStyle);
            }
        }
        private void AddSetDate(int row, int col, DateTime date)
        {
            // Creates and attaches a tracking entry if the cell had none.
            var entry = GetOrAdd(row, col);

            entry.TrackingDate = date;
            fgTracking.SetData(row, col, date.ToString("d"));

            string errorMsg;
            // A failed save becomes an exception carrying the returned message.
            if (!entry.Save(out errorMsg))
                throw new Exception(errorMsg);
        }
        
        /// <summary>
        /// Cells without a tracking entry are ignored. Only a saved entry whose tracking date is
        /// not today asks for confirmation; new entries, undated ones and ones dated today are
        /// deleted at once. Both the cell value and the cell's entry are cleared.
        /// </summary>
        private void Delete(int row, int col)
        {
            var entry = fgTracking.GetUserData(row, col) as ts_DataPersContractTracking;
            if (entry == null)
                return;

            if (!entry.IsNew && entry.TrackingDate != null)
            {
                if (entry.TrackingDate.Value.Date != DateTime.Today)
                {
                    if (MessageService.AskYesNoQuestion(string.Format(Properties.Resources.ContractTrackingView_DeleteYesNoQuestion, entry.ContractTrackingStatus.Name, entry.TrackingDate.Value.ToShortDateString())) != MessageServiceResult.Yes)
                    {
                        return;
                    }
                }
            }
            entry.Delete();
            fgTracking.SetData(row, col, null);
            fgTracking.SetUserData(row, col, null);
        }

        /// <summary>
        /// Resolved on first use and cached in m_messageService.
        /// </summary>
        private IMessageService MessageService
        {
            get
            {
                if (m_messageService == null)
                    m_messageService = Dependency.Resolve<IMessageService>();
                return m_messageService;
            }
        }

        private void cboContractType_Enter(object sender, EventArgs e)
        {
            // Loaded on first focus only. Later entries reuse the list, which holds only contract
            // types of the Kontakt module.
            if (cboContractType.Properties.DataSource == null)
            {
                cboContractType.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataPersContractType_C>(ts_BasicData.VertragsartenKontakt)
                        .Where(n => n.Module == Module).ToList();
            }
        }
        private void cboPerson_Enter(object sender, EventArgs e)
        {
            if (cboPerson.Properties.DataSource == null)
            {
                // Active persons only, companies excluded; loaded on first focus.
                cboPerson.Properties.DataSource = new ts_DataPersonal_C(ts_evt.aktConnection,
                    new PersonFilter
                        {
                            CompanyOrPerson = PersonFilter.CompanyPerson.PersonOnly,
                            ActiveInactiveFilter = FilterActiveInactivePersons.Active
                        });
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            FillGrid();
        }
        /// <summary>
        /// Draws background, border and content as usual. Cells holding a tracking entry also get
        /// the creating user, the modifying user when that differs, and a red corner mark when the
        /// entry has a note.
        /// </summary>
        private void fgTracking_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            e.Handled = true;
            e.DrawCell(DrawCellFlags.Background);
            e.DrawCell(DrawCellFlags.Border);
            e.DrawCell(DrawCellFlags.Content);

            ts_DataPersContractTracking tracking = fgTracking.GetUserData(e.Row, e.Col) as ts_DataPersContractTracking;
            if (tracking == null)
                return;

            
            // Insets 2 pixels from left and top and keeps the right side free for the note mark.
            RectangleF drawRect = new RectangleF(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 8, e.Bounds.Height - 4);
            
            string text = String.Empty;
            if (tracking.UserCreate != null)
            {
                text = tracking.UserCreate.ToString("i");
            }
            if (tracking.UserModified != null && tracking.UserCreate != tracking.UserModified)
            {
                text = text.AddWithSpace(tracking.UserModified.ToString("i"));
            }

            //Note
            if (!String.IsNullOrEmpty(tracking.Note))
            {
                GridManager.DrawNotesSign(e.Graphics, Brushes.Red, new Point(e.Bounds.Right - 1, e.Bounds.Top), 4, GridManager.Corner.TopRight);
            }

            e.Graphics.DrawString(text, Font, Brushes.Black, drawRect);
        }
        /// <summary>
        /// Editing is allowed only in a status column whose status is in the row's workflow and
        /// whose cell has no tracking date yet. Fixed columns carry no status, so they are
        /// cancelled too. The cell is prefilled with today's date.
        /// </summary>
        private void fgTracking_StartEdit(object sender, RowColEventArgs e)
        {
            // Startdatum ändern
            ts_DataPersContractTracking trackingEntry = fgTracking.GetUserData(e.Row, e.Col) as ts_DataPersContractTracking;
            ts_DataPersContractConfirmation confirmation = (ts_DataPersContractConfirmation)fgTracking.Rows[e.Row].UserData;
            if (m_documentTypeStatisdict[confirmation.DocumentType].Contains((ts_DataPersContractDateStatus)fgTracking.Cols[e.Col].UserData))
            {
                if (trackingEntry == null || trackingEntry.TrackingDate == null)
                    fgTracking.SetData(e.Row, e.Col, DateTime.Today);
                else
                    e.Cancel = true;
            }
            else
            {
                e.Cancel = true;
            }
        }
        private void fgTrackingOnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Delete works only when both the grid and the current row allow editing. Cells
            // without an entry are ignored by Delete.
            if (keyEventArgs.KeyCode == Keys.Delete && fgTracking.AllowEditing &&
                fgTracking.Row >= 0 && fgTracking.Rows[fgTracking.Row].AllowEditing)
            {
                Delete(fgTracking.Row, fgTracking.Col);
            }
        }
        private void fgTracking_DoubleClick(object sender, EventArgs e)
        {
            // With 7 fixed columns this opens the document for a double-click in columns 0 to 5;
            // column 6 and the status columns do nothing.
            if (fgTracking.MouseCol < fgTracking.Cols.Fixed - 1)
            {
                OpenDocument();
            }
        }
        private void OpenDocument()
        {
            ts_DataPersContractConfirmation c = CurrentContractConfirmation();
            if (c == null)
                return;

            // On OK the current row is rewritten from the changed confirmation. The row is the one
            // fgTracking_MouseDown made current.
            if (new frmContractConfirmation(c).ShowDialog() == DialogResult.OK)
            {
                AddContractDocument(fgTracking.Row, c);
            }
        }
        [CanBeNull]
        private ts_DataPersContractConfirmation CurrentContractConfirmation()
        {
            // Row 0 is the header and carries no confirmation.
            if (fgTracking.Row <= 0)
                return null;

            ts_DataPersContractConfirmation c = fgTracking.Rows[fgTracking.Row].UserData as ts_DataPersContractConfirmation;
            if (c == null)
                return null;

            return c;
        }

        private void btnOpenDocument_Click(object sender, EventArgs e)
        {
            OpenDocument();
        }
        /// <summary>
        /// Makes the context menu actions work on the row under the mouse instead of the row
        /// current before the click.
        /// </summary>
        private void fgTracking_MouseDown(object sender, MouseEventArgs e)
        {
            // Zeile bekommt den Fokus
            fgTracking.Row = fgTracking.MouseRow;
        }
        private void btnOpenContract_Click(object sender, EventArgs e)
        {
            ts_DataPersContractConfirmation c = CurrentContractConfirmation();
            if (c == null)
                return;

            Dependency.Resolve<IContractViewService>().ShowContract(c.Contract);
        }
        private void fgTracking_MouseEnterCell(object sender, RowColEventArgs e)
        {
            ts_DataPersContractTracking dataPersContractTracking = fgTracking.GetUserData(e.Row, e.Col) as ts_DataPersContractTracking;
            // Shows a tooltip only over a cell whose entry has a note; any other cell clears all
            // tooltips.
            if (dataPersContractTracking != null && !String.IsNullOrEmpty(dataPersContractTracking.Note))
            {
                toolTip.ToolTipTitle = dataPersContractTracking.ContractConfirmation.Contract.PersonName.AddWithBrackets(dataPersContractTracking.ContractConfirmation.Subject);
                string text = string.Format(Properties.Resources.ContractTrackingView_ToolTipText,
                                            dataPersContractTracking.ContractTrackingStatus.Name,
                                            dataPersContractTracking.DeadlineDate,
                                            dataPersContractTracking.TrackingDate,
                                            dataPersContractTracking.UserNameModified,
                                            dataPersContractTracking.Note);
                toolTip.SetToolTip(fgTracking, text);
            }
            else
            {
                toolTip.RemoveAll();
            }
        }

        private void btnShowNotes_Click(object sender, EventArgs e)
        {
            // Notes belong to a status cell of a document row; the header row and the fixed columns have none.
            if (CurrentContractConfirmation() == null || fgTracking.Col < fgTracking.Cols.Fixed)
                return;
            // Creates the entry when the cell had none. It stays in the cell after the dialog
            // closes, whatever the result, and SetCellEntry then redraws it.
            var trackingEntry = GetOrAdd(fgTracking.Row, fgTracking.Col);
            new ContractTrackingDetailDialog(trackingEntry).ShowDialog(this);
            SetCellEntry(fgTracking.Row, fgTracking.Col, trackingEntry);
        }

        private ts_DataPersContractTracking GetOrAdd(int row, int col)
        {
            var entry = fgTracking.GetUserData(row, col) as ts_DataPersContractTracking;
            if (entry == null)
            {
                // The new entry gets its status from the column's user data and its confirmation
                // from the row's user data.
                entry = new ts_DataPersContractTracking_C(ts_evt.aktConnection, -1).GetNew();
                entry.ContractTrackingStatus = (ts_DataPersContractDateStatus)fgTracking.Cols[col].UserData;
                entry.ContractConfirmation = (ts_DataPersContractConfirmation)fgTracking.Rows[row].UserData;
                // Adding it to the confirmation's list lets a later AddContractDocument for this
                // row include it. It is only saved by AddSetDate or other callers.
                entry.ContractConfirmation.ContractTrackings.Add(entry);
                fgTracking.SetUserData(row, col, entry);
            }

            return entry;
        }

        private void SendMail(List<IMailingReceiver> receivers)
        {
            var mailResult = MailReceiverSelector.SendMail(m_settingsService, m_contactService, receivers, m_mailingSettingsInfo, m_mailParameterSettingsInfo);
            if (!mailResult.Success)
            {
                MessageService.ShowError(mailResult.Message);
            }
        }

        /// <summary>
        /// Gives each person of the loaded contracts once, or nothing before the first load.
        /// </summary>
        private IEnumerable<ts_DataPersonal> GetPersonsFromContractConfirmations()
        {
            if (m_contractConfirmations == null)
            {
                return new List<ts_DataPersonal>();
            }
            return m_contractConfirmations.GroupBy(c => c.Contract.Person).Select(c => c.Key);
        }

        /// <summary>
        /// Gives each loaded contract once.
        /// </summary>
        private IEnumerable<ts_DataPersContract> GetContractsFromContractConfirmations()
        {
            if (m_contractConfirmations == null)
            {
                return new List<ts_DataPersContract>();
            }
            return m_contractConfirmations.GroupBy(c => c.Contract).Select(c => c.Key);
        }
        
        private IEnumerable<IMailingReceiver> GetMailReceiverAndAgencysFromContractConfirmations()
        {
            if (m_contractConfirmations == null)
            {
                return new List<IMailingReceiver>();
            }
                       
            var list = new List<IMailingReceiver>();
            // For each contract, the agency's CC receiver, grouped by the contract person, is
            // added before the person's To receiver when the contract has an agency. A person with
            // several contracts appears once per contract.
            foreach (var con in GetContractsFromContractConfirmations())
            {
                var person = con.Person.GetGroupedMailingReceiver(con.Person, MailingDeliveryType.An);
                if (con.ContractDetail != null && con.ContractDetail.Agentur != null)
                {
                    IMailingReceiver agency = con.ContractDetail.Agentur.GetGroupedMailingReceiver
                        (con.Person, MailingDeliveryType.CC);
                    list.Add(agency);
                }
                list.Add(person);
            }
            return list;
        }
        
        private void bbtnItemEmail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Both bar items share this handler and are told apart by item identity.
            if (e.Item.Equals(bbtnEmailPersons))
            {
                SendMail(GetPersonsFromContractConfirmations().Select(p => p.GetMailingReceiver()).ToList());
                return;
            }
            if (e.Item.Equals(bbtnEmailPersonsAgencys))
            {
                SendGroupedMail(GetMailReceiverAndAgencysFromContractConfirmations().ToList());
            }
        }
        private void SendGroupedMail(List<IMailingReceiver> receivers)
        {
            // The grouping callbacks cast every receiver to GroupedByPersonMailingReceiver; a
            // receiver of another type throws InvalidCastException.
            var mailResult = MailReceiverSelector.SendMail(m_settingsService, m_contactService, receivers, m_mailingSettingsInfo, m_mailParameterSettingsInfo, GroupingFunction, GroupingHeaderFunction);
            if (!mailResult.Success)
            {
                MessageService.ShowError(mailResult.Message);
            }
        }
        private object GroupingFunction(IMailingReceiver mailingReceiver)
        {
            // The person is the grouping key.
            var groupedPerson = (GroupedByPersonMailingReceiver)mailingReceiver;
            return groupedPerson.GroupedByPerson;
        }
        private string GroupingHeaderFunction(IMailingReceiver mailingReceiver)
        {
            // The person's full name is the group heading.
            var groupedPerson = (GroupedByPersonMailingReceiver)mailingReceiver;
            return groupedPerson.GroupedByPerson.Fullname;
        }

        private void btnEmailTo_Click(object sender, EventArgs e)
        {
            IMailerService mailer = Dependency.Resolve<IMailerService>();

            // The mail goes to the person of the current row, whichever cell of it is current.
            var confirmation = CurrentContractConfirmation();
            if (confirmation == null)
                return;
            // The mail goes to the person of the current row. The agency address is added as CC
            // only for the person-and-agency item and only when the contract has an agency.
            string toText = confirmation.Contract.Person.Mail;
            string anspracheText = confirmation.Contract.Person.Ansprache;
            string ccText = null;
            if (sender.Equals(this.btnEmailToPersonAndAgency) &&
                confirmation.Contract.ContractDetail != null &&
                confirmation.Contract.ContractDetail.Agentur != null)
            {
                ccText = confirmation.Contract.ContractDetail.Agentur.Mail;
            }
            mailer.SendMailTo(toText, ccText, null, null, anspracheText);
        }
    }
}
