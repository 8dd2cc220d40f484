/*
 * Shows a dialog that creates or edits one role entry of a personal contract, holding the entry in
 * m_roleContract and showing it through the bsRoleContracts binding source. The first constructor
 * builds a new entry, links it to the contract and copies fees from an existing entry, while the
 * second edits a given entry; both then call InitializeComponent and Init. Init adds the bindings,
 * fills the production and role lists and then adds the entry to the binding source, and the
 * currency radio buttons rebuild the fee bindings through AddBindingsByCurrency. The OK, Cancel
 * and close paths commit pending edits and then validate and save, or reject the changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Contracts;
using System.Globalization;


namespace Jalbeno.Kontakt.Vertraege
{
    public partial class frmContractRole : Form
    {
        /// <summary>
        /// The one entry this form edits, and the only item ever added to bsRoleContracts, so every
        /// binding below reads and writes it.
        /// </summary>
        private readonly ts_DataPersContractRolle m_roleContract;
        /// <summary>
        /// These five bindings are replaced each time AddBindingsByCurrency runs, and they keep the
        /// handles used to set the null value and the completion handler.
        /// </summary>
        private Binding m_performanceFeeBinding;
        private Binding m_rehearsalFeeBinding;
        private Binding m_coverFeeBinding;
        private Binding m_travelExpensesFlat;
        private Binding m_overnightExpensesFlat;
        private readonly IMessageService m_messageService;

        /// <summary>
        /// Creates a new entry through GetNew, attaches it to the contract and sets RolleId to -1.
        /// With no period passed in, the contract's own period is used only for the fee lookup and
        /// PreSelectedPeriod stays null, so Init leaves the new entry's Period alone.
        /// </summary>
        public frmContractRole(ts_DataPersContract contract, Zeitraum? preSelectedPeriod = null)
        {
            m_messageService = Dependency.Resolve<IMessageService>();
            m_roleContract = new ts_DataPersContractRolle_C(ts_evt.aktConnection, -1).GetNew();
            m_roleContract.PersContract = contract;
            m_roleContract.RolleId = -1;
            if (preSelectedPeriod == null)
            {
                preSelectedPeriod = contract.Period;
            }
            else
            {
                // This is the only place PreSelectedPeriod is set, because its setter is private;
                // Init later copies it into the entry.
                PreSelectedPeriod = preSelectedPeriod;
            }
            // Set Fees from the same period, if exist, else set the fees from the first period fee
            var fee = new ts_DataPersContractRolle_C(ts_evt.aktConnection, contract, 0, preSelectedPeriod.Value).FirstOrDefault();
            // If the lookup returns an entry, its rehearsal, performance and cover fees and
            // billing types are copied; otherwise the fees stay as GetNew left them.
            if (fee != null)
            {
                m_roleContract.ProbenAbrechnung = fee.ProbenAbrechnung;
                m_roleContract.ProbenHonorar = fee.ProbenHonorar;
                m_roleContract.CoverFee = fee.CoverFee;
                m_roleContract.VstAbrechnung = fee.VstAbrechnung;
                m_roleContract.VstHonorar = fee.VstHonorar;
            }
            // This must come before Init, because Init binds and fills the controls that
            // InitializeComponent creates.
            InitializeComponent();
            Init();
        }


        /// <summary>
        /// Edits an existing entry as it is, with no preselections and no fee copying.
        /// </summary>
        public frmContractRole(ts_DataPersContractRolle roleContract)
        {
            m_messageService = Dependency.Resolve<IMessageService>();
            InitializeComponent();
            m_roleContract = roleContract;
            Init();
        }

        /// <summary>
        /// Sets up the bindings, lists, event handlers, season menu and currency choice for the
        /// entry. For a new entry, the preselected role and period are applied first, so that
        /// LoadWerke below filters productions by the right period.
        /// </summary>
        private void Init()
        {
            if (m_roleContract.IsNew)
            {
                if (PreSelectedRole != null)
                {
                    m_roleContract.Role = PreSelectedRole;
                }
                if (PreSelectedPeriod != null)
                {
                    m_roleContract.Period = PreSelectedPeriod.Value;
                }

            }

            // Initialize role data source.
            bsRoleContracts.DataSource = typeof(ts_DataPersContractRolle);

                       

            // DataBinding
            dtpVon.DataBindings.Add("Value", bsRoleContracts, "Von", true, DataSourceUpdateMode.OnValidation);
            // Both dates use OnValidation, so the entry is updated only when the picker validates,
            // and not on every change.
            dtpBis.DataBindings.Add("Value", bsRoleContracts, "Bis", true, DataSourceUpdateMode.OnValidation);

            // Each billing combo box lists the enum pairs, showing "Value" and selecting "Key" as
            // set in the designer, and SelectedValue writes the enum back to the entry.
            cboProbenAbrechnungsart.DataSource = ts_Tools.EnumToList<ts_DataPersContractRolle.ePAbrechnung>();
            cboProbenAbrechnungsart.DataBindings.Add("SelectedValue", bsRoleContracts, "ProbenAbrechnung");
            cboVstAbrechnungsart.DataSource = ts_Tools.EnumToList<ts_DataPersContractRolle.eVAbrechnung>();
            cboVstAbrechnungsart.DataBindings.Add("SelectedValue", bsRoleContracts, "VstAbrechnung");
            

            // These count boxes are bound without formatting, so non-numeric text fails the
            // conversion and is not written to the entry.
            txtProbenAnzahl.DataBindings.Add("Text", bsRoleContracts, "ProbenAnzahlBezahlt");
            txtProbenAnzahlUnbezahlt.DataBindings.Add("Text", bsRoleContracts, "ProbenAnzahlUnbezahlt");
            txtRehearsalsCompensatedByPerformance.DataBindings.Add("Text", bsRoleContracts, "RehearsalsCompensatedByPerformance");
            txtVstAnzahl.DataBindings.Add("Text", bsRoleContracts, "VstAnzahl");
            
            // The role is bound as the whole selected object, so cboRollen must contain that
            // object for it to show.
            cboRollen.DataBindings.Add("SelectedItem", bsRoleContracts, "Role", true, DataSourceUpdateMode.OnValidation);
            txtFeeComment.DataBindings.Add("Text", bsRoleContracts, "FeeComment", true, DataSourceUpdateMode.OnValidation);
            txtRehearsalFeeComment.DataBindings.Add("Text", bsRoleContracts, "RehearsalFeeComment", true, DataSourceUpdateMode.OnValidation);

            // Productions are loaded by the entry's period. For an existing role, its production
            // is selected next, so that LoadRollen lists that production's roles and the Role
            // binding can find its item.
            LoadWerke();
            if (m_roleContract.Role != null)
            {
                cboWerke.SelectedItem = m_roleContract.Role.Stueck;
            }
            
            LoadRollen();
            // The entry is added only after the bindings and lists exist, so the bound controls
            // pick up its values from the finished setup.
            bsRoleContracts.Add(m_roleContract);

            // Check events.
            if (m_roleContract.IsNew)
            {
                // The handlers are attached only after the initial load, so Init's own selection
                // changes do not reload roles. An existing entry's production and role are locked
                // and cannot be changed.
                cboWerke.SelectedIndexChanged += cboWerke_SelectedIndexChanged;
                cboRollen.SelectedIndexChanged += cboRollen_SelectedIndexChanged;
            }
            else
            {
                cboWerke.Enabled = false;
                cboRollen.Enabled = false;
            }

            // The date handlers are attached for all entries, but they only reload productions
            // when the entry is new.
            dtpBis.ValueHasChanged += dtpBis_ValueChanged;
            dtpVon.ValueHasChanged += dtpVon_ValueChanged;
            
            // Initialize Seasons
            InitializeSeasonsContextMenu();

            // Initialize currency
            if (m_roleContract.PersContract.ForeignCurrency != null)
            {
                // The currency box appears only when the contract has a foreign currency. Checking
                // the foreign button fires its CheckedChanged handler, which binds the fee boxes
                // to the contract-currency properties.
                gbCurrency.Visible = true;
                // The own-currency button is labelled with the native currency name of the
                // machine's current region.
                rbOwnCurrency.Text = RegionInfo.CurrentRegion.CurrencyNativeName;
                rbForeignCurrency.Text = m_roleContract.PersContract.ForeignCurrency.CurrencyName;
                rbForeignCurrency.Checked = true;
            }
            else
            {
                // Setting Checked here fires rbOwnCurrency_CheckedChanged, which creates the fee
                // bindings for the first time. Without one of these two assignments, the fee boxes
                // would have no bindings at all.
                rbOwnCurrency.Checked = true;
            }

            // Title
            Text = Contracts.frmContractRole_SR.AddRoleContract;
        }

        /// <summary>
        /// Init reads this only for new entries.
        /// </summary>
        public ts_DataBesetzungStd PreSelectedRole { get; set; }
        public Zeitraum? PreSelectedPeriod { get; private set; }

        /// <summary>
        /// Gives callers the edited entry, for example after the dialog returns OK.
        /// </summary>
        public ts_DataPersContractRolle RoleContract
        {
            get { return m_roleContract; }
        }

        /// <summary>
        /// Sets selection errors on errorProvider, which SaveChanges reads through HasErrors. The
        /// check runs only while cboWerke is enabled, which means a new entry with productions
        /// available. A missing production flags only cboWerke; with a production chosen, a missing
        /// role flags cboRollen. When the list is disabled, both errors are cleared.
        /// </summary>
        private void CheckConditions()
        {
            if (cboWerke.Enabled)
            {
                if (cboWerke.SelectedItem == null)
                {
                    errorProvider.SetError(cboWerke, Contracts.frmContractRole_SR.SelectProduction);
                    errorProvider.SetError(cboRollen, string.Empty);
                }
                else
                {
                    errorProvider.SetError(cboWerke, string.Empty);

                    if (cboRollen.SelectedItem == null)
                    {
                        errorProvider.SetError(cboRollen, Contracts.frmContractRole_SR.SelectRole);
                    }
                    else
                    {
                        errorProvider.SetError(cboRollen, string.Empty);
                    }
                }
            }
            else
            {
                errorProvider.SetError(cboRollen, string.Empty);
                errorProvider.SetError(cboWerke, string.Empty);
            }
        }



        /// <summary>
        /// For each of the five money boxes, clears the old binding and binds Text either to the
        /// own-currency property with "C" format or to the matching InContractCurrency property
        /// with "N2". For example, 1234.5 shows as "1,234.50" with N2 in an en-US culture, and with
        /// C the currency symbol is added. Clearing first is needed because WinForms rejects two
        /// bindings on the same control property. Empty text counts as null and writes 0.
        /// </summary>
        private void AddBindingsByCurrency(bool ownCurrency)
        {
            // Remove existing data bindings
            txtProbenHonorar.DataBindings.Clear();
            if(ownCurrency)
            { 
                m_rehearsalFeeBinding = txtProbenHonorar.DataBindings.Add("Text", bsRoleContracts, "ProbenHonorar", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            }
            else
            {
                m_rehearsalFeeBinding = txtProbenHonorar.DataBindings.Add("Text", bsRoleContracts, "RehearsalFeeInContractCurrency", true, DataSourceUpdateMode.OnValidation, string.Empty, "N2");
            }
            m_rehearsalFeeBinding.DataSourceNullValue = 0;
            m_rehearsalFeeBinding.BindingComplete += Binding_BindingComplete;


            txtVstHonorar.DataBindings.Clear();
            if (ownCurrency)
            {
                m_performanceFeeBinding = txtVstHonorar.DataBindings.Add("Text", bsRoleContracts, "VstHonorar", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            }
            else
            {
                m_performanceFeeBinding = txtVstHonorar.DataBindings.Add("Text", bsRoleContracts, "PerformanceFeeInContractCurrency", true, DataSourceUpdateMode.OnValidation, string.Empty, "N2");
            }
            m_performanceFeeBinding.DataSourceNullValue = 0;
            m_performanceFeeBinding.BindingComplete += Binding_BindingComplete;


            txtCoverFee.DataBindings.Clear();
            if (ownCurrency)
            {
                m_coverFeeBinding = txtCoverFee.DataBindings.Add("Text", bsRoleContracts, "CoverFee", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            }
            else
            {
                m_coverFeeBinding = txtCoverFee.DataBindings.Add("Text", bsRoleContracts, "CoverFeeInContractCurrency", true, DataSourceUpdateMode.OnValidation, string.Empty, "N2");
            }

            txtTravelExpensesFlat.DataBindings.Clear();
            if (ownCurrency)
            {
                m_travelExpensesFlat = txtTravelExpensesFlat.DataBindings.Add("Text", bsRoleContracts, "TravelExpensesFlat", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            }
            else
            {
                m_travelExpensesFlat = txtTravelExpensesFlat.DataBindings.Add("Text", bsRoleContracts, "TravelExpensesFlatInContractCurrency", true, DataSourceUpdateMode.OnValidation, string.Empty, "N2");
            }
            m_travelExpensesFlat.DataSourceNullValue = 0;
            m_travelExpensesFlat.BindingComplete += Binding_BindingComplete;

            txtOvernightExpensesFlat.DataBindings.Clear();
            if (ownCurrency)
            {
                m_overnightExpensesFlat = txtOvernightExpensesFlat.DataBindings.Add("Text", bsRoleContracts, "OvernightExpensesFlat", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            }
            else
            {
                m_overnightExpensesFlat = txtOvernightExpensesFlat.DataBindings.Add("Text", bsRoleContracts, "OvernightExpensesFlatInContractCurrency", true, DataSourceUpdateMode.OnValidation, string.Empty, "N2");
            }
            m_overnightExpensesFlat.DataSourceNullValue = 0;
            m_overnightExpensesFlat.BindingComplete += Binding_BindingComplete;

            // The cover fee's null value and handler are set here, after the other boxes, and
            // behave the same as the rest.
            m_coverFeeBinding.DataSourceNullValue = 0;
            m_coverFeeBinding.BindingComplete += Binding_BindingComplete;
        }

        /// <summary>
        /// Handles the result of every fee binding. Parse or conversion failures put the error text
        /// on that box and mark the operation cancelled; success clears the error. Because these
        /// errors stay on errorProvider, they also block SaveChanges.
        /// </summary>
        void Binding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            switch(e.BindingCompleteState)
            {
                case BindingCompleteState.DataError:
                case BindingCompleteState.Exception:
                    errorProvider.SetError(e.Binding.Control, e.ErrorText);
                    e.Cancel = true;
                    break;
                case BindingCompleteState.Success:
                    errorProvider.SetError(e.Binding.Control, string.Empty);
                    break;
            }
        }
        #region Seasons

        /// <summary>
        /// Fills the season submenu with every cached season that lies entirely within the
        /// contract's period, meaning its start is on or after the period start and its end is on
        /// or before the period end. Each menu item keeps its season in Tag, and the menu is built
        /// once, from Init.
        /// </summary>
        private void InitializeSeasonsContextMenu()
        {
            Zeitraum period = m_roleContract.PersContract.Period;
            var seasons = from s in ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeit)
                          where s.Start >= period.Start && s.Ende <= period.End
                          select s;

            mnuInsertSpielzeit.DropDownItems.Clear();

            foreach (ts_DataSpielzeit sz in seasons)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(sz.Name);
                item.Tag = sz;
                item.Click += SeasonSelected;
                mnuInsertSpielzeit.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Applies the chosen season to the date that opened the menu, as recorded in
        /// mnuSpielzeiten.Tag. From the start-date picker, both dates are set to the season; from
        /// the end-date picker, only the end date is set.
        /// </summary>
        private void SeasonSelected(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ts_DataSpielzeit sz = (ts_DataSpielzeit)item.Tag;

            if (mnuSpielzeiten.Tag == dtpVon)
            {
                m_roleContract.Von = sz.Start;
                m_roleContract.Bis = sz.Ende;
            }
            else if (mnuSpielzeiten.Tag == dtpBis)
            {
                m_roleContract.Bis = sz.Ende;
            }

            // Suche Gage für die Periode die die Spielzeit vollständig beinhaltet
            ts_DataPersContractRolle auffuehrungsHonorar = (from r in m_roleContract.PersContract.ContractRolle
                                                                where r.IsPeriodFee == true && r.Period.ContainsPeriod(sz.Period) == true
                                                                orderby r.Period
                                                                select r).FirstOrDefault();

            if (auffuehrungsHonorar != null)
            {
                // When all three of this entry's fees are zero, the found fees are copied without
                // asking. Otherwise the user is asked only if the found performance fee or this
                // entry's rehearsal fee is nonzero.
                if (m_roleContract.VstHonorar == 0 && m_roleContract.ProbenHonorar == 0 && m_roleContract.CoverFee == 0)
                {
                    m_roleContract.SynchronizeWithPeriodFee(auffuehrungsHonorar);
                }
                else if (auffuehrungsHonorar.VstHonorar != 0 || m_roleContract.ProbenHonorar != 0)
                {
                    if (m_messageService.AskYesNoQuestion(string.Format(Contracts.frmContractRole_SR.SynchronizeFeeQuestion, 
                        sz.Period, auffuehrungsHonorar.VstHonorar, auffuehrungsHonorar.ProbenHonorar)) == MessageServiceResult.Yes)
                    {
                        m_roleContract.SynchronizeWithPeriodFee(auffuehrungsHonorar);
                    }
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// RejectChanges always returns true. The closing handler is removed first, so the
        /// dirty-check prompt does not run again on Close.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (RejectChanges())
            {
                FormClosing -= frmAddRole_FormClosing;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// The dialog closes only if saving succeeded, and the closing handler is removed so the
        /// user is not asked a second time.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (SaveChanges())
            {
                FormClosing -= frmAddRole_FormClosing;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Covers the other ways of closing. EndEdit commits pending edits so that IsDirty sees
        /// them. Answering Yes saves, and a failed save cancels the close so the form stays open.
        /// Answering No rejects the changes, and a clean entry closes without a prompt.
        /// </summary>
        private void frmAddRole_FormClosing(object sender, FormClosingEventArgs e)
        {
            bsRoleContracts.EndEdit();
            if (m_roleContract.IsDirty)
            {
                var result = m_messageService.AskYesNoQuestion(Contracts.frmContractRole_SR.SaveChanges);
                if (result == MessageServiceResult.Yes)
                {
                    if (SaveChanges())
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    RejectChanges();
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Commits the pending edits, runs the selection checks and stops on any error on
        /// errorProvider, including binding errors. It then stops if any role overlaps this one,
        /// and only then calls Save. A false result from Save or an exception is shown to the user
        /// and returns false.
        /// </summary>
        private bool SaveChanges()
        {
            bsRoleContracts.EndEdit();
            CheckConditions();
            if (errorProvider.HasErrors)
            {
                m_messageService.ShowError(Contracts.frmContractRole_SR.RoleValidationError);
                return false;
            }
            var overlappingRoles = ContractsBL.GetOverlappingRoles(m_roleContract);

            if (overlappingRoles.Count > 0 )
            {
                m_messageService.ShowError(Contracts.frmContractRole_SR.RoleOverlapsError); 
                return false;
            }

            try
            {
                string error;
                if (m_roleContract.Save(out error))
                {
                    return true;
                }
                else
                {
                    m_messageService.ShowError(String.Format(Contracts.frmContractRole_SR.RoleContractSaveWarning, error));
                }
            }
            catch (Exception exception)
            {
                m_messageService.ShowError(Contracts.frmContractRole_SR.RoleContractSaveError, exception);                
            }
            return false;
        }

        /// <summary>
        /// Always reports success, which lets the Cancel button close unconditionally.
        /// </summary>
        private bool RejectChanges()
        {
            m_roleContract.RejectChanges();
            return true;
        }

        /// <summary>
        /// Records which control the menu was opened for, dtpVon or dtpBis, so that SeasonSelected
        /// knows which date to set.
        /// </summary>
        private void mnuSpielzeiten_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip mnuTagItem = (ContextMenuStrip)sender;
            mnuSpielzeiten.Tag = mnuTagItem.SourceControl;
        }

        private void lblDatumVon_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the menu just below the picker, shifted to the label's left edge. For example,
            // a label at Left 12 and a picker at Left 100 give x = -88.
            mnuSpielzeiten.Show(dtpVon, lblDatumVon.Left - dtpVon.Left, dtpVon.Height);
        }

        private void lblDatumBis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {           
            mnuSpielzeiten.Show(dtpBis, lblDatumBis.Left - dtpBis.Left, dtpBis.Height);
        }

        private void dtpVon_ValueChanged(object sender, EventArgs e)
        {
            // Only available with new roles. Supporting updates would be very daunting,
            // because the roles could have been assigned to farmwork.
            if (m_roleContract.IsNew)
            {
                // Reloading clears the production selection, and through
                // cboWerke_SelectedIndexChanged this also empties the role list.
                LoadWerke();
            }
        }

        private void dtpBis_ValueChanged(object sender, EventArgs e)
        {
            // Only available with new roles. Supporting updates would be very daunting,
            // because the roles could have been assigned to farmwork.
            if (m_roleContract.IsNew)
            {
                LoadWerke();
            }
        }

        private void cboWerke_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler is attached only for new entries, so roles are reloaded only while the
            // selection can still change.
            LoadRollen();
        }

        private void cboRollen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the role error as soon as the selection changes, without waiting for the next
            // CheckConditions.
            errorProvider.SetError(cboRollen, String.Empty);
        }

        #endregion

        #region Filling Comboboxes

        private void LoadWerke()
        {
            // Loads the productions for the entry's current period and leaves none selected. An
            // empty result disables the list, and with the list disabled CheckConditions skips the
            // selection check.
            var data = ContractHelper.GetProductionsForLookupFilter(m_roleContract.Period);

            // Load productions into combo box.
            cboWerke.BeginUpdate();
            cboWerke.DataSource = data.ToList();
            cboWerke.SelectedIndex = -1;
            cboWerke.EndUpdate();
            cboWerke.Enabled = (cboWerke.Items.Count > 0);
        }

        private void LoadRollen()
        {
            // Load roles into combo box.
            cboRollen.BeginUpdate();
            // Lists the roles of the selected production, or nothing if no production is selected.
            // The selection is cleared either way, and the list is enabled only while productions
            // can be chosen and roles exist.
            var stueck = cboWerke.SelectedItem as ts_DataStueck;
            if (stueck != null)
            {
                cboRollen.DataSource = new ts_DataBesetzungStd_C(ts_evt.aktConnection, stueck, ts_Module.mContract, false);
            }
            else
            {
                cboRollen.DataSource = null;
            }
            cboRollen.SelectedIndex = -1;
            cboRollen.EndUpdate();
            cboRollen.Enabled = (cboWerke.Enabled && cboRollen.Items.Count > 0);
        }

        #endregion

        private void rbOwnCurrency_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons rebuild the bindings whenever their state changes, whether they
            // became checked or unchecked.
            AddBindingsByCurrency(true);
        }

        private void rbForeignCurrency_CheckedChanged(object sender, EventArgs e)
        {
            AddBindingsByCurrency(false);
        }


    }
}
