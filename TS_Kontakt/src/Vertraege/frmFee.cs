/*
 * Edits a single fee record of a person's contract in a modal dialog, either a new record created
 * for a given contract or an existing one passed in. Init binds the controls to the record through
 * a one-item BindingSource, fills the season menu and binds the three amount boxes in own
 * currency. The OK and Cancel buttons unhook the FormClosing handler before closing. Any other
 * close goes through frmFee_FormClosing, which offers to save unsaved edits. Saving checks binding
 * errors, rejects periods that overlap an existing fee, saves the record and can then copy it onto
 * candidate records.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Contracts;

namespace Jalbeno.Kontakt.Vertraege
{
	public partial class frmFee : Form
	{
		private readonly ts_DataPersContractRolle m_fee;
		private Binding m_rehearsalFeeBinding;
		private Binding m_performanceFeeBinding;
		private Binding m_coverFeeBinding;
		private IMessageService m_msgService;

		
		public frmFee(ts_DataPersContract contract)
		{
			InitializeComponent();
			// PersContract must be set before Init, because Init reads its ForeignCurrency and
			// Period.
			m_fee = new ts_DataPersContractRolle_C(ts_evt.aktConnection, -1).GetNew();
			m_fee.PersContract = contract;
			m_fee.RolleId = 0;
			Init();
		}

		public frmFee(ts_DataPersContractRolle fee)
		{
			InitializeComponent();
			// The caller's object is edited in place, so Fee returns this same instance and a
			// cancel depends on RejectChanges to undo the edits.
			m_fee = fee;
			Init();
		}

		private void Init()
		{
			// Binden
			bsFee.DataSource = typeof (ts_DataPersContractRolle);
			// The dates are written to the record as soon as the picker changes, whereas the
			// amount boxes only write on validation.
			dtpVon.DataBindings.Add("Value", bsFee, "Von", true, DataSourceUpdateMode.OnPropertyChanged, null);
			dtpBis.DataBindings.Add("Value", bsFee, "Bis", true, DataSourceUpdateMode.OnPropertyChanged, null);
			// The enum list is assigned before SelectedValue is bound so the bound value can be
			// matched against the Key column set as ValueMember.
			cboProbenAbrechnungsart.DataSource = ts_Tools.EnumToList<ts_DataPersContractRolle.ePAbrechnung>();
			cboProbenAbrechnungsart.DataBindings.Add("SelectedValue", bsFee, "ProbenAbrechnung");
			cboVstAbrechnungsart.DataSource = ts_Tools.EnumToList<ts_DataPersContractRolle.eVAbrechnung>();
			cboVstAbrechnungsart.DataBindings.Add("SelectedValue", bsFee, "VstAbrechnung");
			txtFeeComment.DataBindings.Add("Text", bsFee, "FeeComment");
			txtRehearsalFeeComment.DataBindings.Add("Text", bsFee, "RehearsalFeeComment");

			// Erstes Fee in die Liste
			bsFee.Add(m_fee);

			// Spielzeiten-Menü züsammenbauen
			InitializeSpielzeitMenu();

			// Währungsset
			if (m_fee.PersContract.ForeignCurrency != null)
			{
				// The currency choice is made visible only when the contract has a foreign
				// currency.
				gbCurrency.Visible = true;
				rbOwnCurrency.Text = System.Globalization.RegionInfo.CurrentRegion.CurrencyNativeName; // z.B. 'Euro'
				rbForeignCurrency.Text = m_fee.PersContract.ForeignCurrency.CurrencyName; // z.B. 'Dollar'
			}
			// Both cases start in own-currency mode. The designer checks rbOwnCurrency before its
			// CheckedChanged handler is attached, so no event binds the amount boxes; they are
			// bound here.
			AddBindingsByCurrency(true); // -> ruft Binding auf

			Text = frmFee_SR.AddFee_DialogCaption;
		}


		private IMessageService MessageService
		{
			// The message service is resolved on first use and cached.
			get { return m_msgService ?? (m_msgService = Dependency.Resolve<IMessageService>()); }
		}

		public ts_DataPersContractRolle Fee
		{
			get { return m_fee; }
		}

		private void frmFee_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Pending control edits are pushed into the record first so IsDirty reflects them.
			bsFee.EndEdit();
			if (m_fee.IsDirty)
			{
				var result = MessageService.AskYesNoQuestion(frmFee_SR.SaveChangesQuestion);
				switch (result)
				{
					// If the save fails, the close is cancelled and the dialog stays open with the
					// user's input.
					case MessageServiceResult.Yes:
						if (SaveChanges())
						{
							DialogResult = DialogResult.OK;
						}
						else
						{
							e.Cancel = true;
						}
						break;
					// Any answer other than Yes discards the edits and closes with Cancel.
					default:
						RejectChanges();
						DialogResult = DialogResult.Cancel;
						break;
				}
			}
		}

		private bool RejectChanges()
		{
			// Geänderte Daten verwerfen
			if (m_fee.IsDirty)
				m_fee.RejectChanges();
			// This always returns true, so the Cancel button always closes the dialog.
			return true;
		}

		private bool SaveChanges()
		{
			bsFee.EndEdit();
			// HasErrors picks up errors set by FeeBinding_BindingComplete for amounts that failed
			// to convert.
			if (errorProvider.HasErrors)
			{
				MessageService.ShowError(frmFee_SR.InvalidData_Message);
				return false;
			}

			// Prüfen ob für den Zeitraum schon ein Honorar hinterlegt ist
			var existingFees = ContractsBL.GetOverlappingFees(m_fee);
			// Any overlapping fee blocks the save.
			if (existingFees.Count > 0)
			{
				MessageService.ShowError(frmFee_SR.FeeForPeriodAlreadyExists_Message);
				return false;
			}

			try
			{
				string error;
				if (m_fee.Save(out error))
				{
					// Alle Rollen suchen, auf die das Honorar angewendet wird
					var candidates = m_fee.GetSynchronizeCandidates();
					// Failures while saving a candidate do not change the result; true is returned
					// once m_fee itself has been saved.
					if (candidates.Any())
					{
						var result = MessageService.AskYesNoQuestion(String.Format(
																	frmFee_SR.UpdateRolesWithoutFeesQuestion_Message,
																	m_fee.Period));
						if (result == MessageServiceResult.Yes)
						{
							foreach (ts_DataPersContractRolle c in candidates)
							{
								c.SynchronizeWithPeriodFee(m_fee);
								try { c.Save(out error); }
								catch { }
							}
						}
					}

					return true;
				}
				// Reached when Save returns false, and shows the error text it reported.
				MessageService.ShowError(String.Format(frmFee_SR.SaveFeeFailed_Message, error));
			}
			catch (Exception ex)
			{
				MessageService.ShowError(frmFee_SR.SaveFeeUnknownError_Message, ex);
			}
			return false;
		}

		/// <summary>
		/// Tag records which picker the menu was opened for, which is what the season items check
		/// to decide which dates to set.
		/// </summary>
		private void mnuSpielzeiten_Opening(object sender, CancelEventArgs e)
		{
			(sender as ContextMenuStrip).Tag = (sender as ContextMenuStrip).SourceControl;
		}
		private void lblDatumVon_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The menu opens below the picker, shifted horizontally to line up with the link
			// label; for example, a label at Left 12 and a picker at Left 100 gives an offset of
			// -88.
			mnuSpielzeiten.Show(dtpVon, lblDatumVon.Left - dtpVon.Left, dtpVon.Height);
		}

		private void lblDatumBis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			mnuSpielzeiten.Show(dtpBis, lblDatumBis.Left - dtpBis.Left, dtpBis.Height);
		}

		/// <summary>
		/// Adds one item for each season overlapping the contract period. Choosing a season from
		/// the Von picker sets both start and end. Choosing one from the Bis picker sets only the
		/// end. In both cases the record is written to directly rather than the picker.
		/// </summary>
		private void InitializeSpielzeitMenu()
		{
			var spielzeiten = ts_DataSpielzeit_C.GetOverlappingSeasons(m_fee.PersContract.Period);

			mnuInsertSpielzeit.DropDownItems.Clear();
			foreach (ts_DataSpielzeit sz in spielzeiten)
			{
				var item = new ToolStripMenuItem(sz.Name) {Tag = sz};
				item.Click += (sender, args) =>
				              	{
				              		var menuItem = ((ToolStripMenuItem) sender);
				              		var szTag = (ts_DataSpielzeit) menuItem.Tag;
									if (mnuSpielzeiten.Tag == dtpVon)
									{
										m_fee.Von = szTag.Start;
										m_fee.Bis = szTag.Ende;
									}
									else if (mnuSpielzeiten.Tag == dtpBis)
				              		{
										m_fee.Bis = szTag.Ende;
									}
				              	};
				mnuInsertSpielzeit.DropDownItems.Add(item);
			}

		}


		private void btnOk_Click(object sender, EventArgs e)
		{
			if (SaveChanges())
			{
				// The handler is removed so the close does not ask again about changes that were
				// just saved.
				FormClosing -= frmFee_FormClosing;
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (RejectChanges())
			{
				FormClosing -= frmFee_FormClosing;
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		/// <summary>
		/// Each box's bindings are cleared and rebuilt. Own currency binds the base properties and
		/// shows them in currency format "C". Foreign currency binds the ...InContractCurrency
		/// properties with two decimals ("N2"). Every new Binding gets its own BindingComplete
		/// subscription.
		/// </summary>
		private void AddBindingsByCurrency(bool ownCurrency)
		{

			#region Rehearsal Fee

			// Text-Binding
			txtProbenHonorar.DataBindings.Clear();
			if (ownCurrency)
			{
				m_rehearsalFeeBinding = txtProbenHonorar.DataBindings.Add("Text", bsFee, "ProbenHonorar", true,
					DataSourceUpdateMode.OnValidation, string.Empty, "C");
			}
			else
			{
				m_rehearsalFeeBinding = txtProbenHonorar.DataBindings.Add("Text", bsFee, "RehearsalFeeInContractCurrency", true,
					DataSourceUpdateMode.OnValidation, string.Empty, "N2");
			}
			// An emptied box writes 0 into the record instead of null.
			m_rehearsalFeeBinding.DataSourceNullValue = 0;
			m_rehearsalFeeBinding.BindingComplete += FeeBinding_BindingComplete;

			#endregion

			#region Performance Fee

			// Text-Binding
			txtVstHonorar.DataBindings.Clear();
			if (ownCurrency)
			{
				m_performanceFeeBinding = txtVstHonorar.DataBindings.Add("Text", bsFee, "VstHonorar", true,
					DataSourceUpdateMode.OnValidation, string.Empty, "C");
			}
			else
			{
				m_performanceFeeBinding = txtVstHonorar.DataBindings.Add("Text", bsFee, "PerformanceFeeInContractCurrency", true,
					DataSourceUpdateMode.OnValidation, string.Empty, "N2");
			}
			m_performanceFeeBinding.DataSourceNullValue = 0;
			m_performanceFeeBinding.BindingComplete += FeeBinding_BindingComplete;

			#endregion

			#region Cover Fee

			// Text-Binding
			txtCoverFee.DataBindings.Clear();
			if (ownCurrency)
			{
				m_coverFeeBinding = txtCoverFee.DataBindings.Add("Text", bsFee, "CoverFee", true,
					DataSourceUpdateMode.OnValidation, string.Empty, "C");
			}
			else
			{
				m_coverFeeBinding = txtCoverFee.DataBindings.Add("Text", bsFee, "CoverFeeInContractCurrency", true,
					DataSourceUpdateMode.OnValidation, string.Empty, "N2");
			}
			m_coverFeeBinding.DataSourceNullValue = 0;
			m_coverFeeBinding.BindingComplete += FeeBinding_BindingComplete;

			#endregion
		}

		private void txtVHonorar_TextChanged(object sender, EventArgs e)
		{
			// Typing clears any earlier conversion error, and validation then sets it again if
			// needed.
			errorProvider.SetError(txtVstHonorar, string.Empty);
		}

		private void txtPHonorar_TextChanged(object sender, EventArgs e)
		{
			errorProvider.SetError(txtProbenHonorar, string.Empty);
		}

		private void FeeBinding_BindingComplete(object sender, BindingCompleteEventArgs e)
		{
			switch (e.BindingCompleteState)
			{
				case BindingCompleteState.DataError:
				case BindingCompleteState.Exception:
					errorProvider.SetError(e.Binding.Control, e.ErrorText);
					// The error text is shown at the failing box.
					e.Cancel = true;
					break;
				case BindingCompleteState.Success:
					errorProvider.SetError(e.Binding.Control, string.Empty);
					break;
			}
		}

		private void rbOwnCurrency_CheckedChanged(object sender, EventArgs e)
		{
			AddBindingsByCurrency(true);
		}

		private void rbForeignCurrency_CheckedChanged(object sender, EventArgs e)
		{
			AddBindingsByCurrency(false);
		}
	}
}
