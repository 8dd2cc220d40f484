/*
 * Collects an absence entry in a modal dialog: a person contract, a date range, an absence shift
 * type, a planning status and an optional description. The constructor keeps only the types whose
 * time account formula is LEAVE, SICK or HOLIDAYCURRENT and fills the person lookup. Choosing a
 * contract narrows those types to the ones of the contract's work area, and choosing a type fills
 * the status list and, for sick types, the description suggestions. After the dialog closes with
 * OK, the caller reads Contract, Period, ShiftNote, WriteNote and Function. Both confirm paths
 * stay open while the start value is later than the end value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;
using Jalbeno.Core;
using Jalbeno.Core.DataModel;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Forms;
using SR = Jalbeno.Perso.Forms.Properties.Resources;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public partial class frmAddAbsendDialog : Form
    {
        /// <summary>
        /// Set only by the constructor; when not empty it is added to the sick description
        /// suggestions and preselected.
        /// </summary>
        private readonly string m_specialReportText;

        /// <summary>
        /// Maps each contract to its display text, ordered by Suchname; the lookup gets the pairs
        /// as a list, so "Key" is the contract and "Value" the text.
        /// </summary>
        private IDictionary<ts_DataPersContract, string> m_contractDataSource;

        /// <summary>
        /// A deferred LINQ query over the constructor's possibleTypes, so it is evaluated again
        /// each time a contract is chosen and intersected with that work area's types.
        /// </summary>
        private IEnumerable<ts_DataAZTypen> m_allpossibleTypes;

        #region Properties

        public ShiftNote ShiftNote
        {
            get
            {
                // Builds a new note from the current control state on every read; Shift1 is null
                // when no type is selected.
                return new ShiftNote
                           {
                               ApplicationText = ApplicationText,
                               Period = Period,
                               Shift1 = ShiftType1,
                               Status1 = Status1
                           };

            }
        }

        public Zeitraum Period
        {
            get
            {
                var startDate = dtpStart.Value;
                // Both ends are cut to the date, so a start of 14:00 and an end of 09:00 two days
                // later give a three-day period.
                return new Zeitraum(startDate.Date, dtpEnd.Value.Date);
            }
        }

        public string ApplicationText
        {
            get
            {
                return cboDescription.Text;
            }
        }

        public ts_DataPersContract Contract
        {
            get
            {
                // ValueMember is "Key", so EditValue holds the contract itself; the cast yields
                // null when nothing is chosen.
                return cboPerson.EditValue as ts_DataPersContract;
            }
            set
            {
                cboPerson.EditValue = value;
            }
        }

        public ts_DataAZTypen ShiftType1
        {
            get
            {
                return lstShift.SelectedItem as ts_DataAZTypen;
            }
        }

        public ts_DataDienstplanEintrag.PlanningStatus Status1
        {
            get
            {
                // Falls back to GENERATED when nothing is selected, for example when the type is
                // neither LEAVE nor SICK and the list stays empty.
                if (lstStatus.SelectedItem == null)
                {
                    return ts_DataDienstplanEintrag.PlanningStatus.GENERATED;
                }
                // Items are status-to-text pairs added in lstShift_SelectedIndexChanged.
                return ((KeyValuePair<ts_DataDienstplanEintrag.PlanningStatus, string>)lstStatus.SelectedItem).Key;
            }
        }

        public bool WriteNote
        {
            get
            {
                return chkCreateNote.Checked;
            }
        }

        public SendCreateFunction Function { get; private set; }

        #endregion

        #region Konstruktor
        public frmAddAbsendDialog()
        {
            InitializeComponent();

            pbIcon.Image = ImageResources.Add_32x32;

            // Shows the description text of the status pairs instead of their string form.
            lstStatus.DisplayMember = "Value";

            cboPerson.Properties.NullText = string.Empty;
        }

        public frmAddAbsendDialog(Zeitraum possiblePeriod, Zeitraum period,
                                  IEnumerable<ts_DataAZTypen> possibleTypes,
                                  IList<ts_DataPersContract> contracts,
                                  string specialReportText = null)
            : this()
        {
            m_specialReportText = specialReportText;

            // Types without a time account are dropped before Formula is read; the rest are
            // ordered by Sort.
            m_allpossibleTypes = possibleTypes.Where(n => n.TimeAccount != null
                                                          && n.TimeAccount.Formula.In(ts_DataZeitkonten.eFormula.LEAVE,
                                                                                      ts_DataZeitkonten.eFormula.SICK,
                                                                                      ts_DataZeitkonten.eFormula.HOLIDAYCURRENT
                                                              )).OrderBy(n => n.Sort);


            lstShift.DisplayMember = "Name";
            // Only the lower start bound and the upper end bound are narrowed, and the other
            // bounds keep their 1900 and 3000 limits. The period must lie inside possiblePeriod,
            // because a DateTimePicker throws ArgumentOutOfRangeException for a value outside
            // MinDate to MaxDate.
            dtpStart.MinDate = possiblePeriod.Start;
            dtpEnd.MaxDate = possiblePeriod.End;
            dtpStart.Value = period.Start.Date;
            dtpEnd.Value = period.End.Date;

            // The warning appears only when the whole period ends before today.
            if (period.End < DateTime.Now.Date)
            {
                lbl.Text = SR.frmAddAbsendDialog_DateInPastWarning;
                lbl.Visible = true;
            }
            else
            {
                lbl.Visible = false;
            }

            cboPerson.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            cboPerson.Properties.DisplayMember = "Value";
            cboPerson.Properties.ValueMember = "Key";
            cboPerson.Properties.ShowHeader = false;

            // Must run after the pickers are set, because GetDisplayString reads Period.
            // ToDictionary throws if the same contract appears twice.
            m_contractDataSource = contracts.OrderBy(c => c.Person.Suchname)
                .ToDictionary(a => a, a => GetDisplayString(a, contracts));
            cboPerson.Properties.DataSource = m_contractDataSource.ToList();
        }

        private string GetDisplayString(ts_DataPersContract contract, IList<ts_DataPersContract> list)
        {
            // For a person with one contract in the list, only the name is shown. For several, Von
            // and Bis are appended in short date form when they fall inside Period, for example
            // "name (Von - Bis)" when both do. If neither falls inside, the entries look alike.
            string display = contract.PersonDisplayValue;
            string addition = string.Empty;

            // Prüfen, ob nur ein Vertrag für die Person vorhanden ist
            // Falls ja, nur den Namen zurückgeben
            int countItems = list.Count(a => a.PersNr == contract.PersNr);
            if (countItems == 1)
                return display;

            // Hier dann die Ergänzung, wenn die Person mehr als einen Vertrag hat - dann muss unterschieden werden welcher Vertrag gemeint ist
            if (contract.Von != null)
            {
                if (Period.ContainsDate(contract.Von))
                    addition = addition.AddWithSpace(contract.Von.Value.ToString("d"));
            }

            if (contract.Bis != null)
            {
                if (Period.ContainsDate(contract.Bis))
                                addition = addition.Add(contract.Bis.Value.ToString("d"), " - ");
            }

            if (addition != string.Empty)
            display = display.Add("(" + addition + ")", " ");

            return display;
        }

        #endregion

        /// <summary>
        /// Shared by both pickers and compares only dates; Clear removes the errors from both
        /// pickers at once.
        /// </summary>
        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            var startDate = dtpStart.Value;
            if (startDate.Date > dtpEnd.Value.Date)
            {
                errorProvider1.SetError(dtpStart, SR.frmAddAbsendDialog_EndBeforeStartCaption);
                errorProvider1.SetError(dtpEnd, SR.frmAddAbsendDialog_EndBeforeStartCaption);
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void lstShift_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no type selected, status and description are emptied so that no stale choices
            // remain.
            if (ShiftType1 == null)
            {
                lstStatus.Items.Clear();
                cboDescription.Items.Clear();
                cboDescription.Text = string.Empty;
                return;
            }

            lstStatus.BeginUpdate();
            lstStatus.Items.Clear();
            foreach (ts_DataDienstplanEintrag.PlanningStatus status in
                Enum.GetValues(typeof(ts_DataDienstplanEintrag.PlanningStatus))
                )
            {
                // GENERATED and USER_DEFINED are never offered. The other statuses are listed only
                // for LEAVE or SICK types, so a HOLIDAYCURRENT type gets an empty list and Status1
                // falls back to GENERATED.
                switch (status)
                {
                    case ts_DataDienstplanEintrag.PlanningStatus.GENERATED:
                    case ts_DataDienstplanEintrag.PlanningStatus.USER_DEFINED:
                        break;
                    default:
                        if (ShiftType1.TimeAccount.Formula == ts_DataZeitkonten.eFormula.LEAVE)
                        {
                            lstStatus.Items.Add(new KeyValuePair
                                                    <ts_DataDienstplanEintrag.PlanningStatus, string>
                                                    (status, ShiftNote.GetLeaveDescription(status)));
                        }
                        else if (ShiftType1.TimeAccount.Formula == ts_DataZeitkonten.eFormula.SICK)
                        {
                            lstStatus.Items.Add(new KeyValuePair
                                                    <ts_DataDienstplanEintrag.PlanningStatus, string>
                                                    (status, ShiftNote.GetSickDescription(status)));
                        }
                        break;
                }
            }

            lstStatus.EndUpdate();

            // Spezialfall Krankheit
            cboDescription.Items.Clear();
            cboDescription.Text = string.Empty;
            // Sick types get fixed suggestions whose first entry is empty, so the text can be left
            // blank.
            if (ShiftType1.TimeAccount.Formula.EqualsAny(ts_DataZeitkonten.eFormula.SICK, ts_DataZeitkonten.eFormula.SICK))
            {
                cboDescription.Items.AddRange(new object[]
                                              {
                                                  string.Empty,
                                                  SR.frmAddAbsendDialog_WorkAccidentText,
                                                  SR.frmAddAbsendDialog_OtherAccidentText,
                                                  SR.frmAddAbsendDialog_ExtendSickNote
                                              });

                // The special text is added only once and then selected, which puts it into
                // ApplicationText.
                if (!string.IsNullOrEmpty(m_specialReportText))
                {
                    if (!cboDescription.Items.Contains(m_specialReportText))
                    {
                        cboDescription.Items.Add(m_specialReportText);
                    }

                    cboDescription.SelectedItem = m_specialReportText;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void cboPerson_EditValueChanged(object sender, EventArgs e)
        {
            // The contract's work area decides which plan types, and so which shift types, are
            // offered. When the value becomes null, lstShift keeps its previous list.
            if (Contract != null)
            {
                var manager = new DienstplanManager(Contract.ContractPerso.Arbeitsbereich.DienstplanArten);
                IEnumerable<ts_DataAZTypen> possibleShiftTypes = m_allpossibleTypes.Intersect(manager.ShiftTypens);

                lstShift.DataSource = possibleShiftTypes.ToList();
            }
        }

        private void frmAddAbsendDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the page named after the form in the help file.
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }

        private void tsmiCreate_Click(object sender, EventArgs e)
        {
            // Compares full values including time of day. On success the dialog closes with OK and
            // Function set to Create.
            if (dtpStart.Value > dtpEnd.Value)
            {
                return;
            }

            Function = SendCreateFunction.Create;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void tsminSendAndCreate_Click(object sender, EventArgs e)
        {
            SendAndCreate();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SendAndCreate();
        }

        /// <summary>
        /// Shared by the split button and its menu entry; it differs from tsmiCreate_Click only in
        /// the Function it sets.
        /// </summary>
        private void SendAndCreate()
        {
            if (dtpStart.Value > dtpEnd.Value)
            {
                return;
            }

            Function = SendCreateFunction.SendAndCreate;
            DialogResult = DialogResult.OK;
            Close();
        }

    }
}
