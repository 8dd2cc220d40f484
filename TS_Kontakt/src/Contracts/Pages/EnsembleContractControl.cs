/*
 * Edits the work area and sort position of a contract's perso entry through a lookup and a number
 * field bound to one binding source. Assigning Contract drives everything. It empties the binding
 * source, rebuilds the list of selectable work areas and sets the enabled state from
 * IsContractEditable. When the contract has no perso entry, it creates a main one from the first
 * work area, then binds the entry. IsContractEditable is read only at that assignment, so it must
 * be set before Contract.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Contract;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Vertraege;

namespace Jalbeno.Kontakt.Contracts.Pages
{
	public partial class EnsembleContractControl : UserControl, IContractControl
	{
		private ts_DataPersContract m_contract;
		private System.Collections.Generic.IList<ts_DataArbeitsbereich> m_workAreas;

		public EnsembleContractControl()
		{
			InitializeComponent();
			bsContractPers.DataSource = typeof(ts_DataPersContractPerso);

			cboDepartment.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BezeichnungAbteilungArbeitsbereich"));
			cboDepartment.Properties.DisplayMember = "BezeichnungAbteilungArbeitsbereich";
			cboDepartment.Properties.ShowHeader = false;
			cboDepartment.Properties.NullText = string.Empty;
			cboDepartment.Properties.NullValuePrompt = string.Empty;
			cboDepartment .DataBindings.Add("EditValue", bsContractPers, "Arbeitsbereich", true);
			// OnPropertyChanged writes PersSort on each value change instead of waiting for
			// validation.
			numPos.DataBindings.Add("Value",bsContractPers, "PersSort",  true, DataSourceUpdateMode.OnPropertyChanged);
		}

		public bool IsContractEditable { get; set; }

		/// <summary>
		/// Commits a pending lookup edit to the perso entry, since that binding updates only on
		/// validation.
		/// </summary>
		public void FinishEditing()
		{
			bsContractPers.EndEdit();
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ts_DataPersContract Contract
		{
			get { return m_contract; }
			set
			{
				if (m_contract != null)
				{
					// Reset
					m_contract = null;
					bsContractPers.Clear();
				}

				m_contract = value;
				// Must run before the perso check below, which reads the work-area list it fills;
				// with a null contract it leaves an empty list and an empty lookup.
				SetData();

				if (m_contract == null)
					return;

				lblpositions.Visible = m_contract.ContractType.Module != ts_Module.Anstellung;
				Enabled = IsContractEditable;

				if (!m_contract.HasContractPerso)
				{
					// Without any selectable work area no perso entry is created and the control
					// is disabled.
					if (m_workAreas.Any())
					{
						var pers = Dependency.Resolve<IContractService>().GetNewPersoContract(m_workAreas.First());
						pers.IsMainWorkArea = true;
						m_contract.ContractsPerso.Add(pers);
					}
					else
					{
						Enabled = false;
					}
				}
				bsContractPers.Add(m_contract.ContractPerso);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Localizable(true)]
		public string DepartmentLabelCaption
		{
			get { return lblArbeitsbereich.Text; }
			set { lblArbeitsbereich.Text = value; }
		}

		private void SetData()
		{
			// No contract gives an empty list. Schreiben at or below None limits the choice to the
			// work areas sharing the current one's DienstplanArten. Otherwise the list holds all
			// cached work areas of the contract's ModulGruppe module.
			m_workAreas = m_contract == null ? new System.Collections.Generic.List<ts_DataArbeitsbereich>(0)
				: m_contract.Schreiben <= Jalbeno.DataClasses.Security.GroupRight.None ? (m_contract.HasContractPerso
				? m_contract.ContractPerso.Arbeitsbereich.DienstplanArten.Arbeitsbereiche.ToList()
				: new System.Collections.Generic.List<ts_DataArbeitsbereich>(0))
				: ts_evt.BasicCache.GetData_C<ts_DataArbeitsbereich_C>()
					.Where(n => n.DienstplanArten.Gruppe.Modul == m_contract.ModulGruppe.Modul).ToList();
			
			cboDepartment.Properties.DataSource = m_workAreas;
		}

	}
}
