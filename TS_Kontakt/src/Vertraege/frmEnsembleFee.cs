/*
 * Lets the user create or edit a single ensemble fee record for a contract. Load binds the
 * dialog's controls to that record through bsFee, fills the two combo boxes and builds a menu of
 * seasons that can fill in the date range. OK saves only after binding errors and overlapping fees
 * have been checked, Cancel discards the changes, and closing with unsaved edits asks whether to
 * save them. The caller reads the result through Fee.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Kontakt.Vertraege
{
    public partial class frmEnsembleFee : Form
    {
        /// <summary>
        /// The one record shown in the dialog; it is added to bsFee in Load and is returned
        /// unchanged by Fee even if the user cancels.
        /// </summary>
        private readonly ts_DataPersContractRolle m_fee;
        /// <summary>
        /// Both fee bindings are kept in fields so the BindingComplete handler can be attached to
        /// each of them.
        /// </summary>
        private Binding m_performanceFeeBinding;
        private Binding m_bonusFeeBinding;
        private IMessageService m_msgService;

        /// <summary>
        /// New fee: the record comes from GetNew on a collection opened with the active connection,
        /// and is attached to the contract so the season menu can use its period.
        /// </summary>
        public frmEnsembleFee(ts_DataPersContract contract)
        {
            m_fee = new ts_DataPersContractRolle_C(Jalbeno.DataClasses.Global.ts_evt.aktConnection, -1).GetNew();
            m_fee.PersContract = contract;
            m_fee.RolleId = 0;

            InitializeComponent();
            this.Text = frmFee_SR.AddFee_DialogCaption;
        }

        public frmEnsembleFee(ts_DataPersContractRolle fee)
        {
            m_fee = fee;

            InitializeComponent();
            this.Text = frmFee_SR.EditFee_DialogCaption;
        }

        /// <summary>
        /// Only a successful SaveChanges closes the dialog with OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (SaveChanges())
            {
                DialogResult = DialogResult.OK;
                // The closing handler is detached first, so closing here does not ask about
                // unsaved changes a second time.
                this.FormClosing -= new FormClosingEventHandler(frmFee_FormClosing);
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // RejectChanges always returns true, so Cancel always closes, after the record's edits
            // are undone.
            if (RejectChanges())
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        [System.ComponentModel.Localizable(false)]
        private void frmAddFee_Load(object sender, EventArgs e)
        {
            // The data source starts as a type so that the bindings below can be created before
            // any record exists; m_fee is added only after every binding is in place.
            bsFee.DataSource = typeof(ts_DataPersContractRolle);

            dtpVon.DataBindings.Add("Value", bsFee, "Von", true, DataSourceUpdateMode.OnPropertyChanged);
            dtpBis.DataBindings.Add("Value", bsFee, "Bis", true, DataSourceUpdateMode.OnPropertyChanged);
            cboAbrechnungsart.DataSource = ts_Tools.EnumToList<ts_DataPersContractRolle.eVAbrechnung>(ts_DataPersContractRolle.eVAbrechnung.Projekt, ts_DataPersContractRolle.eVAbrechnung.Regie);
            cboAbrechnungsart.DataBindings.Add("SelectedValue", bsFee, "VstAbrechnung");
            // A database null shows as empty text, and text in the currency format "C" is written
            // back when the control is validated; an emptied box stores 0.
            this.m_bonusFeeBinding = this.txtUeberspielHonorar.DataBindings.Add("Text", bsFee, "BonusFee", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            this.m_bonusFeeBinding.DataSourceNullValue = 0;
            // Both fee bindings share this handler, which reports parse failures through
            // errorProvider.
            this.m_bonusFeeBinding.BindingComplete += new BindingCompleteEventHandler(m_rehearsalFeeBinding_BindingComplete);
            this.m_performanceFeeBinding = this.txtHonorar.DataBindings.Add("Text", bsFee, "VstHonorar", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            this.m_performanceFeeBinding.DataSourceNullValue = 0;
            this.m_performanceFeeBinding.BindingComplete += new BindingCompleteEventHandler(m_rehearsalFeeBinding_BindingComplete);

            this.txtLimit.DataBindings.Add("Text", bsFee, "VstAnzahl");
            this.txtVortrag.DataBindings.Add("Text", bsFee, "VstAnzahlVortrag");

            cboSalaryLevel.DataSource =
                this.cboSalaryLevel.DataSource = ts_evt.BasicCache.GetData_C<ts_DataSalaryLevel_C>(ts_BasicData.Salary_Levels);
            // Binds the whole salary level object, and null in either direction stands for no
            // selection, since AllowNull is true for this combo.
            var binding = cboSalaryLevel.DataBindings.Add("SelectedItem", bsFee, "SalaryLevel");
            binding.FormattingEnabled = true;
            binding.NullValue = null;
            binding.DataSourceNullValue = null;
            bsFee.Add(m_fee);
            
            // Runs after m_fee is known, because the season list depends on the contract's period.
            InitializeSeasonsContextMenu();
        }

        /// <summary>
        /// Stores the control the menu was opened for, so a season item can tell whether it should
        /// change the start date or the end date.
        /// </summary>
        private void mnuSpielzeiten_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            (sender as ContextMenuStrip).Tag = (sender as ContextMenuStrip).SourceControl;
        }

        private void m_rehearsalFeeBinding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            switch (e.BindingCompleteState)
            {
                // A value that fails to convert is flagged on its control and the update is
                // cancelled; SaveChanges refuses to save while any such error remains.
                case BindingCompleteState.DataError:
                case BindingCompleteState.Exception:
                    errorProvider.SetError(e.Binding.Control, e.ErrorText);
                    e.Cancel = true;
                    break;
                case BindingCompleteState.Success:
                    errorProvider.SetError(e.Binding.Control, string.Empty);
                    break;
                default:
                    break;
            }
        }

        private void lblDatumVon_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The menu opens just below the date picker, shifted to line up with the label; with
            // the label at left 12 and the picker at 100 the x offset is -88.
            mnuSpielzeiten.Show(dtpVon, lblDatumVon.Left - dtpVon.Left, dtpVon.Height);
        }

        private void lblDatumBis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuSpielzeiten.Show(dtpBis, lblDatumBis.Left - dtpBis.Left, dtpBis.Height);
        }

        private void InitializeSeasonsContextMenu()
        {
            Zeitraum period = m_fee.PersContract.Period;

            // Keeps only seasons that lie wholly inside the contract period, so a season from 1
            // Sep to 30 Jun fits a contract running from 1 Aug to 31 Jul but not one that starts
            // on 1 Oct.
            IEnumerable<ts_DataSpielzeit> seasons = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Seasons).
                Where(s => s.Start >= period.Start && s.Ende <= period.End);

            // Clearing first means repeated calls do not duplicate the items.
            mnuInsertSpielzeit.DropDownItems.Clear();

            foreach (ts_DataSpielzeit s in seasons)
            {
                var item = new ToolStripMenuItem(s.Name) { Tag = s };
                item.Click += delegate(object sender, EventArgs args)
                {
                    var menuItem = (ToolStripMenuItem)sender;
                    var season = (ts_DataSpielzeit)menuItem.Tag;
                    // Choosing a season from the start picker sets the full season range, while
                    // choosing it from the end picker changes only the end date.
                    if (mnuSpielzeiten.Tag == dtpVon)
                    {
                        m_fee.Von = season.Start;
                        m_fee.Bis = season.Ende;
                    }
                    else if (mnuSpielzeiten.Tag == dtpBis)
                    {
                        m_fee.Bis = season.Ende;
                    }//else
                };

                mnuInsertSpielzeit.DropDownItems.Add(item);
            }//foreach
        }

        private void txtVHonorar_TextChanged(object sender, EventArgs e)
        {
            // Clears the error mark as soon as the user types again; the binding checks the text
            // anew on validation.
            errorProvider.SetError(txtHonorar, string.Empty);
        }

        private IMessageService MessageService
        {
            get
            {
                if (m_msgService == null)
                {
                    // Resolved once, on first use, and then cached.
                    m_msgService = Jalbeno.Core.InversionOfControl.Dependency.Resolve<IMessageService>();
                }
                return m_msgService;
            }
        }

        public ts_DataPersContractRolle Fee
        {
            get { return m_fee; }
        }

        private void frmFee_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits pending control edits so that IsDirty also reflects them.
            bsFee.EndEdit();

            if (m_fee.IsDirty)
            {
                if (MessageServiceResult.Yes == MessageService.AskYesNoQuestion(frmFee_SR.SaveChangesQuestion))
                {
                    if (SaveChanges())
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // A failed save keeps the dialog open, so the entered values are not lost.
                        e.Cancel = true;
                    }
                }
                else
                {
                    RejectChanges();
                    DialogResult = DialogResult.Cancel;
                }
            }//if
        }

        private bool RejectChanges()
        {
            m_fee.RejectChanges();
            return true;
        }

        private bool SaveChanges()
        {
            // Checks run in order: conversion errors, then overlapping fees, then the save itself;
            // the method returns true only when Save succeeds.
            if (errorProvider.HasErrors)
            {
                MessageService.ShowError(frmFee_SR.InvalidData_Message);
                return false;
            }

            IList<ts_DataPersContractRolle> overlapping = ContractsBL.GetOverlappingFees(m_fee);
            // Any overlap at all blocks the save.
            if (overlapping.Count > 0)
            {
                MessageService.ShowError(frmFee_SR.FeeForPeriodAlreadyExists_Message);
                return false;
            }

            try
            {
                string out_Ex;

                if (m_fee.Save(out out_Ex))
                {
                    return true;
                }
                else
                {
                    // The reason returned by Save is inserted into the message.
                    MessageService.ShowError(string.Format(frmFee_SR.SaveFeeFailed_Message, out_Ex));
                }
            }
            catch (Exception e)
            {
                // Exceptions are shown to the user instead of being passed on, and the method then
                // returns false.
                MessageService.ShowError(frmFee_SR.SaveFeeUnknownError_Message, e);
            }

            return false;
        }

        private void txtUeberspielHonorar_TextChanged(object sender, EventArgs e)
        {
            this.errorProvider.SetError(txtUeberspielHonorar, string.Empty);
        }
    }
}
