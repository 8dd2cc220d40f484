/*
 * Shows an ensemble contract's details by combining the ensemble, basics and salary controls with
 * two checkboxes and a holiday field, bound to the contract and to a contract detail. Before a
 * contract switch both binding sources are emptied. After it, the contract and a newly created
 * detail are added, and before saving, pending edits are committed. The salary control's add and
 * edit events get an ensemble fee form to show, and closing refreshes the contract's roles.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Vertraege;
using Jalbeno.Kontakt.Vertraege.Pages;

namespace Jalbeno.Kontakt.Contracts.Pages
{
	/// <summary>
	/// Details of the ensemble contract.
	/// </summary>
	internal partial class DispoEnsemblePage : ContractDetailsPage
	{
		public DispoEnsemblePage()
		{
			InitializeComponent();
			ContractControls.Add(ensembleContractControl1);
			ContractControls.Add(contractBasicsControl1);
			ContractControls.Add(salaryControl1);

			salaryControl1.AddingNew += SeasonFeeOnAddingNew;
			salaryControl1.Editing += SeasonFeeOnEditing;

			// Binding to the types lets the bindings below be set up before any contract object
			// exists.
			bsContract.DataSource = typeof(ts_DataPersContract);
			bsContractDetail.DataSource = typeof(ts_DataPersContractDetail);

			chkGagenverhandlung.DataBindings.Add("Checked", bsContractDetail, "Gagenverhandlung");
			chkZuwendungen.DataBindings.Add("Checked", bsContractDetail, "Zuwendungen");
            numHoliday.DataBindings.Add("Value", bsContract, "Urlaub", 
                true, DataSourceUpdateMode.OnPropertyChanged);

			chkGagenverhandlung.DataBindings.Add("Enabled", this, "IsContractEditable");
			chkZuwendungen.DataBindings.Add("Enabled", this, "IsContractEditable");
            numHoliday.DataBindings.Add("Enabled", this, "IsContractEditable");

		}

		private void SeasonFeeOnEditing(object sender, DetailContractRoleFormEventArgs e)
		{
			e.EditForm = new frmEnsembleFee(e.ContractRole);
		}

		private void SeasonFeeOnAddingNew(object sender, DetailContractRoleFormEventArgs e)
		{
			e.EditForm = new frmEnsembleFee(e.Contract);
		}
	
		public override string Caption
		{
			get { return DispoInfoPage_SR.PageCaption; }
		}

		public override UserControl PageControl
		{
			get { return this; }
		}

		#region Implementation of ContractDetailsPage

		protected override void OnBeforeContractChanging()
		{
			ResetData();
		}

		private void ResetData()
		{
			bsContract.Clear();
			bsContractDetail.Clear();
		}

		protected override void OnContractChanged()
		{
			bsContract.Add(Contract);
			bsContractDetail.Add(Contract.CreateContractDetail());
		}

		protected override void OnBeforeSaving()
		{
			// The checkbox bindings use the default update mode, so a change not yet validated
			// reaches the objects only through these EndEdit calls.
			bsContract.EndEdit();
			bsContractDetail.EndEdit();
		}

		#endregion

		public override void OnBeforeClosing(CancelEventArgs args)
		{
			Contract.RefreshContractRolle();
		}
	}
}
