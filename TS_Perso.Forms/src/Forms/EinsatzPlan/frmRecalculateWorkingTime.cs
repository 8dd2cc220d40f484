/*
 * Dialog that collects a period and up to three optional filters (department, contract type,
 * tariff), then has DienstplanManager recalculate working time for the matching duty plan entries.
 * The constructor first links each filter combo's Enabled state to its checkbox, then fills the
 * combos and the period picker from ts_evt.BasicCache. The Selected properties turn the checkbox
 * plus combo pairs into nullable values: null means the checkbox is unchecked. On OK, LoadEntries
 * reads those properties, and the result goes to the recalculation before the dialog closes with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public partial class frmRecalculateWorkingTime : Form
    {
        #region Constructor

        public frmRecalculateWorkingTime()
        {
            InitializeComponent();

            // Bindings and data sources need the controls that InitializeComponent creates, so
            // both calls must follow it.
            InitializeBindings();
            InitializeDataSources();
        }

        #endregion

        #region Properties

        public Zeitraum SelectedPeriod
        {
            get { return periodPicker.Value; }
            set { periodPicker.Value = value; }
        }

        public ts_DataDienstplanArten SelectedDepartment
        {
            // Returns null whenever the checkbox is unchecked, even if the combo still shows an
            // item, so LoadEntries receives null for that filter.
            get { return chkFilterByDepartment.Checked ? (ts_DataDienstplanArten)cboDepartments.SelectedItem : null; }
            set
            {
                // Clearing only unchecks the box; the combo keeps its earlier selection and shows
                // it again if the box is rechecked.
                if (value == null)
                    chkFilterByDepartment.Checked = false;
                else
                {
                    // Checking the box first enables the combo through the binding set up in
                    // InitializeBindings.
                    chkFilterByDepartment.Checked = true;
                    cboDepartments.SelectedItem = value;
                }
            }
        }

        public ts_DataPersoParameter SelectedTariff
        {
            get
            {
                return chkFilterByTariff.Checked
                           ? (ts_DataPersoParameter)cboTariffs.SelectedItem
                           : null;
            }
            set
            {
                if (value == null)
                    chkFilterByTariff.Checked = false;
                else
                {
                    chkFilterByTariff.Checked = true;
                    cboTariffs.SelectedItem = value;
                }
            }
        }

        public ts_DataPersContractType SelectedContractType
        {
            get
            {
                return chkFilterByContractType.Checked
                           ? (ts_DataPersContractType)cboContractTypes.SelectedItem
                           : null;
            }
            set
            {
                if (value == null)
                    chkFilterByContractType.Checked = false;
                else
                {
                    chkFilterByContractType.Checked = true;
                    cboContractTypes.SelectedItem = value;
                }
            }
        }

        #endregion

        #region Private Methods

        private void InitializeBindings()
        {
            cboDepartments.DataBindings.Add("Enabled", chkFilterByDepartment, "Checked");
            // Assigning Enabled directly as well makes the combo match the checkbox's current
            // state from the start.
            cboDepartments.Enabled = chkFilterByDepartment.Checked;

            cboContractTypes.DataBindings.Add("Enabled", chkFilterByContractType, "Checked");
            cboContractTypes.Enabled = chkFilterByContractType.Checked;

            cboTariffs.DataBindings.Add("Enabled", chkFilterByTariff, "Checked");
            cboTariffs.Enabled = chkFilterByTariff.Checked;
        }

        private void InitializeDataSources()
        {
            cboDepartments.DataSource = ts_evt.BasicCache.DepartmentOfCurrentUser;

            // Only contract types with a positive VorlagenId that belong to the Perso module are
            // offered.
            cboContractTypes.DataSource = ts_evt.BasicCache.GetData_C<ts_DataPersContractType_C>(
                ts_BasicData.Personalvertragsarten)
                .Where(ct => ct.VorlagenId > 0 && ct.Module == ts_Module.Perso).ToList();

            // Tariffs are limited to those with a positive PersoParameterID.
            cboTariffs.DataSource =
                ts_evt.BasicCache.GetData_C<ts_DataPersoParameter_C>(ts_BasicData.Personaltarife).Where(
                    t => t.PersoParameterID > 0).ToList();

            // Each season with SpzNr greater than zero contributes its Period to the picker's
            // choices.
            periodPicker.Periods =
                ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.spielZeit).Where(
                    s => s.SpzNr > 0).Select(s => s.Period).ToList();
        }

        private IEnumerable<ts_DataDienstplanEintrag> LoadEntries()
        {
            // Queries entries of the kinds returned by GetArbeitsplan for the selected period,
            // with null passed for each unchecked filter.
            return new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, SelectedPeriod,
                                                  ts_DataDienstplanEintragArt_C.GetArbeitsplan(), SelectedDepartment,
                                                  SelectedContractType, SelectedTariff);
        }

        #endregion

        #region Event Handlers

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            IEnumerable<ts_DataDienstplanEintrag> entries = LoadEntries();

            // Runs synchronously before the dialog closes; if it throws, DialogResult is never set
            // to OK and the dialog stays open.
            DienstplanManager.RecalculateWorkingTime(entries);

            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
    }
}
