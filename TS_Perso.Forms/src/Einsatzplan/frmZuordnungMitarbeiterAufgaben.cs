/*
 * A view for assigning staff to the technical duties of one performance on one day, with one
 * checkbox cell per employee contract and duty. The department combo fills the work area combo.
 * The work area, or the whole department when the checkbox is ticked, decides which contracts are
 * loaded for the day. Picking a date loads that day's performances, and picking a performance
 * loads its casting records and duties. LoadData then rebuilds the grid from these shared fields,
 * and ticking or clearing a cell saves or deletes a casting record at once. BeginUpdate and
 * EndUpdate hold back contract and grid loads while the date is set from outside.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.BedarfsPlan;
using Jalbeno.Perso.Forms.Properties;

#endregion

namespace Jalbeno.Perso.EinsatzPlan
{
    public partial class frmZuordnungMitarbeiterAufgaben : ViewBase, IConfigurable<IViewConfiguration>
    {
        /// <summary>
        /// Performances of the loaded day, in the same order as the cboVorstellungen items; the
        /// selection handler indexes into this array by SelectedIndex.
        /// </summary>
        private ts_DataAuff[] m_auffuehrungen;
        private readonly IList<ts_DataDienstplanArten> m_abteilungen;
        /// <summary>
        /// Day being shown; default(DateTime) means no day is loaded yet, which the Load handler
        /// and LoadVertraege both check.
        /// </summary>
        private DateTime m_tag;
        private readonly BedarfsManager m_manager;
        private ts_DataAuff m_auffuehrung;
        /// <summary>
        /// Casting records of the selected performance; a newly ticked cell creates its record from
        /// this collection.
        /// </summary>
        private ts_DataBesetzungData_C m_besetzung;
        /// <summary>
        /// Contracts that give the grid rows: contract i sits in grid row 1 + i, below the header
        /// row.
        /// </summary>
        private ts_DataPersContract_C m_vertraege;
        private readonly IMessageService m_messageService;
        private ts_DataDienstplanArten m_abteilung;
        private ts_DataArbeitsbereich m_arbeitsbereich;
        private IList<ts_DataAuffTechAufgabe> m_aufgaben;
        /// <summary>
        /// True when the contract list covers the whole department instead of the single selected
        /// work area.
        /// </summary>
        private bool m_ladeAlleArbeitsbereiche;
        /// <summary>
        /// m_calendarUp is true while the calendar drop-down is open. m_updating is true between
        /// BeginUpdate and EndUpdate and makes LoadTag skip contract and grid loads.
        /// </summary>
        private bool m_calendarUp, m_updating;

        public frmZuordnungMitarbeiterAufgaben(IMessageService messageService)
        {
            m_messageService = messageService;

            InitializeComponent();

            // The grid is emptied here and stays empty until LoadData builds header, rows and
            // columns.
            c1FlexGrid1.Rows.RemoveRange(0, c1FlexGrid1.Rows.Count);
            c1FlexGrid1.Cols.RemoveRange(0, c1FlexGrid1.Cols.Count);

            m_manager = new BedarfsManager();

            m_abteilungen = ts_evt.BasicCache.DepartmentOfCurrentUser;

            // Binding a non-empty list can raise SelectedIndexChanged, which selects a department
            // and fills the work area combo.
            cboAbteilung.DataSource = m_abteilungen;

            btnRefresh.Image = ImageResources.Refresh;
        }

        private void dtpDatum_ValueChanged(object sender, EventArgs e)
        {
            // Values browsed while the calendar is open are ignored; CloseUp loads the final day
            // once.
            if (!m_calendarUp) LoadTag();
        }

        private void dtpDatum_CloseUp(object sender, EventArgs e)
        {
            m_calendarUp = false;
            // Loads even if the value did not change, so closing the calendar also acts as a
            // reload.
            LoadTag();
        }

        private void frmUnknownName_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // Only when no day has been set yet, for example by Configure or the Auffuehrung
                // setter; a changed Value raises ValueChanged and so runs LoadTag.
                if (m_tag == default(DateTime))
                    dtpDatum.Value = DateTime.Now;
            }
        }

        private void cboAbteilung_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_abteilung = (ts_DataDienstplanArten) cboAbteilung.SelectedItem;
            LoadArbeitsbereiche();
        }

        private void cboArbeitsbereiche_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_arbeitsbereich = (ts_DataArbeitsbereich) cboArbeitsbereiche.SelectedItem;
            // Contracts depend on the work area, so they must be reloaded before the grid is
            // rebuilt.
            LoadVertraege();
            LoadData();
        }

        private void cboVorstellungen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DesignMode) return;

            // Relies on the combo items having been filled from m_auffuehrungen in the same order.
            m_auffuehrung = m_auffuehrungen[cboVorstellungen.SelectedIndex];
            LoadBesetzung();
            LoadAufgaben();
            LoadData();
        }

        private void LoadAufgaben()
        {
            if (m_auffuehrung != null)
            {
                // A null list, as in the else branch, makes LoadData leave the grid empty.
                m_aufgaben = BedarfsManager.GetDuties(m_auffuehrung);
            }
            else
            {
                m_aufgaben = null;
            }
        }

        private void LoadBesetzung()
        {
            if (m_auffuehrung != null && m_manager != null)
            {
                m_besetzung =
                    new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter(m_auffuehrung));
            }
            else
            {
                m_besetzung = null;
            }
        }

        /// <summary>
        /// Order matters here: contracts come first, then the old performance and its dependent
        /// data are cleared so stale duties or casting never show. Only then are the day's
        /// performances queried, for the span m_tag to m_tag, and listed. A performance from 19:30
        /// to 22:00 with title T and type short name V is listed as "19:30 - 22:00 T (V)".
        /// </summary>
        private void LoadTag()
        {
            m_tag = dtpDatum.Value;

            if (!m_updating)
                LoadVertraege();

            // Clearing first makes LoadBesetzung and LoadAufgaben set their fields to null.
            m_auffuehrung = null;
            LoadBesetzung();
            LoadAufgaben();
            m_auffuehrungen =
                new ts_DataAuff_C(ts_evt.aktConnection,
                                  new ActivityFilter(new Zeitraum(m_tag, m_tag))).ToArray();

            cboVorstellungen.SuspendLayout();
            cboVorstellungen.Items.Clear();
            foreach (ts_DataAuff auffuehrung in m_auffuehrungen)
            {
                cboVorstellungen.Items.Add(string.Format("{0:HH:mm} - {1:HH:mm} {2} ({3})",
                                                         auffuehrung.VonZeit,
                                                         auffuehrung.BisZeit,
                                                         auffuehrung.Titel,
                                                         auffuehrung.AuffTyp.ShortName));
            }
            cboVorstellungen.ResumeLayout();

            // Without a performance LoadData clears the grid. If the day has performances, the
            // grid stays empty until one is picked.
            if (!m_updating)
                LoadData();
        }

        /// <summary>
        /// Only non-fixed cells are handled; the header row and the name and shift columns are
        /// fixed. A cell's UserData holds its casting record, if one exists.
        /// </summary>
        private void c1FlexGrid1_CellChanged(object sender, RowColEventArgs e)
        {
            if (e.Col >= c1FlexGrid1.Cols.Fixed && e.Row >= c1FlexGrid1.Rows.Fixed)
            {
                CellRange range = c1FlexGrid1.GetCellRange(e.Row, e.Col);
                var besetzung = range.UserData as ts_DataBesetzungData;
                var isChecked = (bool) range.Data;

// ReSharper disable PossibleNullReferenceException
                if (isChecked)
                {
                    if (besetzung == null)
                    {
                        // Column UserData holds the duty and row UserData holds the contract; both
                        // are set by LoadData.
                        var aufgabe = (ts_DataAuffTechAufgabe) c1FlexGrid1.Cols[range.c1].UserData;
                        besetzung = m_besetzung.GetNew();
                        besetzung.Auff = m_auffuehrung;
                        besetzung.Gesperrt = false;
                        besetzung.BesetzungStd = aufgabe.BesetzungStd;
                        besetzung.Task = aufgabe;
                        besetzung.Person =
                            ((ts_DataPersContract) c1FlexGrid1.Rows[range.r1].UserData).Person;
                        string s;
                        besetzung.Save(out s);
                        // A non-empty message from Save means the record was not stored. The
                        // record is dropped from the collection and the cell is cleared again.
                        if (!string.IsNullOrEmpty(s))
                        {
                            m_messageService.ShowInformation(s);
                            m_besetzung.Remove(besetzung);
                            // This raises CellChanged again as unchecked; UserData is still null,
                            // so nothing is deleted.
                            range.Data = false;
                            return;
                        }
                        // Kept on the cell so that clearing the box later deletes exactly this
                        // record.
                        range.UserData = besetzung;
                    }
                }
                else
                {
                    if (besetzung != null)
                    {
                        besetzung.Delete();
                        // A later tick then creates and saves a new record.
                        range.UserData = null;
                    }
                }
// ReSharper restore PossibleNullReferenceException
            }
        }

        private void chkAlleArbeitsbereiche_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAlleArbeitsbereiche.Checked)
            {
                // The work area choice is ignored in department-wide mode, so the combo is
                // disabled.
                cboArbeitsbereiche.Enabled = false;
                m_ladeAlleArbeitsbereiche = true;
            }
            else
            {
                cboArbeitsbereiche.Enabled = true;
                m_ladeAlleArbeitsbereiche = false;
            }
            LoadVertraege();
            LoadData();
        }

        /// <summary>
        /// The grid is always cleared first, and it is rebuilt only when contracts, duties and
        /// casting are all loaded. With no contracts a message is shown; with no duties the grid
        /// stays empty without a message.
        /// </summary>
        private void LoadData()
        {
            if (c1FlexGrid1.Rows.Count > 0)
                c1FlexGrid1.Rows.RemoveRange(0, c1FlexGrid1.Rows.Count);
            if (c1FlexGrid1.Cols.Count > 0)
                c1FlexGrid1.Cols.RemoveRange(0, c1FlexGrid1.Cols.Count);

            if (m_vertraege != null && m_aufgaben != null && m_besetzung != null)
            {
                if (m_vertraege.Count == 0)
                {
                    m_messageService.ShowInformation(Resources.frmZuordnungMitarbeiterAufgaben_NoContractForDepartmentMessage);
                    return;
                }
                else if (m_aufgaben.Count == 0)
                {
                    return;
                }

                // Header row at index 0, which the fixed-row count below relies on.
                c1FlexGrid1.Rows.Add();

                c1FlexGrid1.Cols.Add(2);
                c1FlexGrid1.Cols.Fixed = 2;
                c1FlexGrid1.Rows.Fixed = 1;

                c1FlexGrid1.Cols[0].Caption = Resources.frmZuordnungMitarbeiterAufgaben_NameCaption;
                c1FlexGrid1.Cols[1].Caption = Resources.frmZuordnungMitarbeiterAufgaben_ShiftColCaption;

                // Work plan entries of the day for exactly these contracts; each row is matched to
                // one by VertragsNr.
                var dienstplaene = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection,
                                                                 new DienstplanFilter(
                                                                     new Zeitraum(m_tag, m_tag))
                                                                     {
                                                                         DienstplanEintragArt =
                                                                             ts_DataDienstplanEintragArt_C.
                                                                             GetArbeitsplan(),
                                                                         Contracts =
                                                                             m_vertraege.ToArray()
                                                                     });

                for (int i = 0; i < m_vertraege.Count; i++)
                {
                    var p = m_vertraege[i];
                    C1.Win.C1FlexGrid.Row row = c1FlexGrid1.Rows.Add();
                    row.UserData = p;
                    row[0] = p.Person.Nachname + ", " + p.Person.Vorname;

                    // Only the first matching entry is used; a contract with no entry gets an
                    // empty shift cell.
                    ts_DataDienstplanEintrag eintrag =
                        dienstplaene.FirstOrDefault(c => c.VertragsNr == p.VertragsNr);

                    if (eintrag != null)
                    {
                        // Early, late and night shift texts are combined by the Add extension,
                        // with Environment.NewLine passed as separator.
                        row[1] = eintrag.SchichtToString(ts_Schicht.Frueh)
                                        .Add(eintrag.SchichtToString(ts_Schicht.Spaet),
                                             Environment.NewLine)
                                        .Add(eintrag.SchichtToString(ts_Schicht.Nacht),
                                             Environment.NewLine);
                    }
                }

                foreach (ts_DataAuffTechAufgabe aufgabe in m_aufgaben)
                {
                    bool cont = false;

                    // A duty gets a column only if one of its group's work areas belongs to the
                    // selected department; this check uses the department even when a single work
                    // area is chosen.
                    if (aufgabe.ABGruppe != null)
                    foreach (ts_DataArbeitsbereich bereich in aufgabe.ABGruppe.Arbeitsbereiche)
                    {
                        if (m_abteilung.Arbeitsbereiche.Contains(bereich))
                            cont = true;
                    }

                    if (cont)
                    {
                        Column col = c1FlexGrid1.Cols.Add();
                        // A duty described as "Sound" in group "Stage" with ArbeiterAnzahl 2 gets
                        // the caption "Sound", a line break, then "Stage (2)".
                        col.Caption = string.Format("{0}{1}{2} ({3})",
                                                    aufgabe.Beschreibung,
                                                    Environment.NewLine,
                                                    aufgabe.ABGruppe == null
                                                        ? string.Empty
                                                        : aufgabe.ABGruppe.Name,
                                                    aufgabe.ArbeiterAnzahl);
                        col.DataType = typeof (bool);
                        col.UserData = aufgabe;

                        for (int i = 0; i < m_vertraege.Count; i++)
                        {
                            // Records for this duty's role, with a non-null role, for the selected
                            // performance and this contract's person number; only the first is
                            // shown.
                            ts_DataBesetzungData[] dienste = m_besetzung.Where(d =>
                            {
                                var rolle = d.RolleId;
                                var aufgabenId = aufgabe.RolleID;
                                return rolle == aufgabenId &&
                                       rolle != null &&
                                       d.AuffNr == m_auffuehrung.AuffNr &&
                                       d.PersNr == m_vertraege[i].PersNr;
                            }).ToArray();

                            if (dienste != null && dienste.Length > 0)
                            {
                                // UserData is set before the value so that the CellChanged raised
                                // by setting true finds an existing record and does not save a
                                // second one.
                                CellRange range = c1FlexGrid1.GetCellRange(1 + i, col.Index);
                                range.UserData = dienste[0];
                                col[1 + i] = true;
                            }
                        }
                    }

                    // These calls sit inside the duty loop and run once for each duty.
                    c1FlexGrid1.AutoSizeRows();
                    c1FlexGrid1.AutoSizeCols();
                }
            }
        }

        /// <summary>
        /// Does nothing until a day is set. Contracts valid on m_tag are loaded for the department
        /// or for the single work area, restricted to the main department. A missing selection sets
        /// the list to null, which leaves the grid empty. LoadPersonen fills in the persons needed
        /// for row names and new casting records.
        /// </summary>
        private void LoadVertraege()
        {
            if (m_tag != default(DateTime))
            {
                if (m_ladeAlleArbeitsbereiche)
                {
                    if (m_abteilung == null) m_vertraege = null;
                    else
                    {
                        var filter =
                            new ContractFilter
                            {
                                Department = m_abteilung,
                                Period = new Zeitraum(m_tag, m_tag),
                                OnlyMainDepartment = true
                            };

                        m_vertraege = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
                    }
                }
                else
                {
                    if (m_arbeitsbereich == null) m_vertraege = null;
                    else
                    {
                        var filter =
                            new ContractFilter
                            {
                                Workareas =
                                    new[]
                                               {
                                                   m_arbeitsbereich
                                               },
                                Period = new Zeitraum(m_tag, m_tag),
                                OnlyMainDepartment = true
                            };

                        m_vertraege = new ts_DataPersContract_C(ts_evt.aktConnection,
                                                                filter);
                    }
                }

                if (m_vertraege != null)
                {
                    m_vertraege.LoadPersonen();
                }
            }
        }

        private void LoadArbeitsbereiche()
        {
            // A new data source can raise SelectedIndexChanged on the work area combo, which
            // reloads contracts and the grid.
            cboArbeitsbereiche.DataSource = m_abteilung == null
                                                ? null
                                                : m_abteilung.Arbeitsbereiche;
        }

        private void dtpDatum_DropDown(object sender, EventArgs e)
        {
            m_calendarUp = true;
        }

        public ts_DataAuff Auffuehrung
        {
            get { return m_auffuehrung; }
            set
            {
                // A changed date reloads the day's performances through ValueChanged before the
                // search below.
                dtpDatum.Value = value.Datum;

                // The matching entry is found with ==; selecting it runs the combo handler, which
                // loads casting, duties and grid. The field is set afterwards even when no entry
                // matched.
                for (int i = 0; i < m_auffuehrungen.Length; i++)
                {
                    if (m_auffuehrungen[i] == value)
                    {
                        cboVorstellungen.SelectedIndex = i;
                        break;
                    }
                }
                m_auffuehrung = value;
            }
        }

        /// <summary>
        /// Between BeginUpdate and EndUpdate, date changes skip contract and grid loads; EndUpdate
        /// runs both once.
        /// </summary>
        public void BeginUpdate()
        {
            m_updating = true;
        }

        public void EndUpdate()
        {
            m_updating = false;
            LoadVertraege();
            LoadData();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void ReloadData()
        {
            // Commits a pending cell edit so its CellChanged saves or deletes before the grid is
            // rebuilt.
            c1FlexGrid1.FinishEditing();
            LoadData();
        }

        protected override void ProcessShortCutDown(ShortCutEventArgs e)
        {
            // F5 does the same as the refresh button.
            if (e.KeyCode == Keys.F5)
            {
                ReloadData();
                e.Handled = true;
            }
        }

        #region IConfigurable Members

        /// <summary>
        /// "activity" sets the date and selects that performance if the day lists it. "department"
        /// selects the department, which reloads its work areas.
        /// </summary>
        public void Configure(IViewConfiguration configuration)
        {
            object value;

            if (configuration.PropertyBag.TryGetValue("activity", out value))
            {
                var auffuehrung = value as ts_DataAuff;

                if (auffuehrung != null)
                {
                    dtpDatum.Value = auffuehrung.Datum;
                    for (int i = 0; m_auffuehrungen != null && i < m_auffuehrungen.Length; i++)
                    {
                        if (m_auffuehrungen[i] == auffuehrung)
                        {
                            cboVorstellungen.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            if (configuration.PropertyBag.TryGetValue("department", out value))
            {
                cboAbteilung.SelectedItem = value;
            }
        }

        #endregion
    }
}
