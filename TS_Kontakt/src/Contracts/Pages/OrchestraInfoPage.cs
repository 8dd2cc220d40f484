/*
 * Shows a contract's orchestra details: the shared contract controls are registered with the base
 * page, and a two-list control lets the user move the person's qualifications between those not
 * tied to the contract (left) and those tied to it (right). On each contract change SetData fills
 * both lists and chooses which fee kinds the salary control offers. Before saving, Save compares
 * both lists with the contract's stored qualifications and writes only the difference. The toolbar
 * button first adds new qualifications to the person, so they can then be moved into the contract
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses.Personal;

// ReSharper disable PossibleNullReferenceException

namespace Jalbeno.Kontakt.Contracts.Pages {
	/// <summary>
	/// Seite für Orchester-Infos
	/// </summary>
	partial class OrchestraInfoPage : Jalbeno.Kontakt.Contracts.Pages.ContractDetailsPage {
		#region Konstruktoren und Initialisierung
		/// <summary>
		/// Fee kinds set in the designer (monthly, evening and flat fee), kept so SetData can
		/// restore them after narrowing the choice for one contract type.
		/// </summary>
		private ts_DataPersContractRolle.FeeEntryType m_designerFeeEntryTypes;

		public OrchestraInfoPage() {
			InitializeComponent();
			m_designerFeeEntryTypes = salaryControl.FeeEntryTypes;

			// In the designer the contract controls are not registered and the button image is not
			// set; the Enabled binding below applies in both cases.
			if (!DesignUtilities.InDesignMode) {
				ContractControls.Add(contractBasicsControl1);
				ContractControls.Add(ensembleContractControl1);
				ContractControls.Add(salaryControl);
				ContractControls.Add(contractBonusControl1);

				Initialize();
			}

			// Through data binding the qualification lists follow IsContractEditable.
			this.ctrlDoubleListQualifications.DataBindings.Add( "Enabled", this, "IsContractEditable" );
		}
		#endregion


		public override string Caption {
			get { return Properties.Resources.OrchestraInfoPage_Caption; }
		}

		public override System.Windows.Forms.UserControl PageControl {
			get { return this; }
		}


		private void Initialize() {
			tsbtnAddQualification.Image = ImageResources.Add;
		}

		private void SetData() {
			// With no contract the lists keep their previous items and only the toolbar is
			// disabled.
			if (Contract != null) {
				// The left list holds the person's qualifications minus those already linked to
				// the contract; both lists show the qualification name.
				ctrlDoubleListQualifications.SetSourceItems( Contract.Person.Qualifications.Except( Contract.PersonQualifications ),
				                                             q => q.Qualification.Name );
				ctrlDoubleListQualifications.SetTargetItems( Contract.PersonQualifications, q => q.Qualification.Name );
				// Adding qualifications needs both an editable contract and write permission on
				// the person's qualifications.
				tsQualifications.Enabled = IsContractEditable && ts_DataQualification_Person_C.HasWritePermission( Contract.Person );
				// For VArt 255 only the monthly fee is offered and the salary control receives the
				// contract; any other type gets the designer's three fee kinds back.
				if ((int)Contract.ContractType.VArt == 255) {
					salaryControl.FeeEntryTypes = ts_DataPersContractRolle.FeeEntryType.MonatsGage;
					salaryControl.Contract = Contract;
				}
				else {
					salaryControl.FeeEntryTypes = m_designerFeeEntryTypes;
				}
			}
			else {
				tsQualifications.Enabled = false;
			}
		}

		protected override void OnContractChanged() {
			SetData();
		}

		protected override void OnBeforeSaving() {
			Save();
		}

		private void Save() {
			// Expects Contract to be set. Example: the stored list is {A}, the left list {A, C}
			// and the right list {B}. A was moved left and is deleted, B was moved right and is
			// added, and C is untouched.
			ContractPersonQualificationList cpq = Contract.PersonQualifications;
			IEnumerable<ts_DataQualification_Person> targetQualifications = ctrlDoubleListQualifications.GetTargetItems<ts_DataQualification_Person>();
			IEnumerable<ts_DataQualification_Person> sourceQualifications = ctrlDoubleListQualifications.GetSourceItems<ts_DataQualification_Person>();

			// Zuerst Verknüpfungszeilen löschen
			List<ts_DataQualification_Person> deleteList = sourceQualifications.Intersect( cpq.ToList() ).ToList();
			// cpq.ToList() is evaluated here, so the items to add are compared with the list as it
			// was before the deletions below.
			IEnumerable<ts_DataQualification_Person> addList = targetQualifications.Except( cpq.ToList() );
			for (int i = deleteList.Count - 1; i >= 0; i--)
				Contract.PersonQualifications.DeleteQualification( deleteList[i] );
			foreach (ts_DataQualification_Person dq in addList)
				Contract.PersonQualifications.Add( dq );
			Contract.PersonQualifications.SaveAll();
		}

		private void tsbtnAddQualification_Click(object sender, EventArgs e) {
			OpenQualificationChoose();
		}

		private void OpenQualificationChoose() {
			// Candidates are the cached qualifications whose category belongs to module kp, minus
			// those the person already has.
			IEnumerable<ts_DataQualification> data = ts_evt.BasicCache.GetData_C<ts_DataQualification_C>( ts_BasicData.QUALIFIKATIONEN )
			                                                      .Where( q => q.QualificationCategory.Module == ts_Module.kp );
			IEnumerable<ts_DataQualification> personQualifications = Contract.Person.Qualifications.Select( pq => pq.Qualification );
			IEnumerable<ts_DataQualification> addableQualifications = data.Except( personQualifications );
			IEnumerable<ts_DataQualification> selected = ListViewDialog.ShowDialog( addableQualifications,
			                                                                        new List<ListViewColumnDefinition<ts_DataQualification>> {
			                                                                        	new ListViewColumnDefinition<ts_DataQualification>
			                                                                        		{
			                                                                        			Caption =
			                                                                        				Properties.Resources.OrchestraInfoPage_OpenQualificationChoose_QualificationColumnCaption,
			                                                                        			Width = 120,
			                                                                        			DataFunction = a => a.QualificationCategory.Name
			                                                                        		},
			                                                                        	new ListViewColumnDefinition<ts_DataQualification>
			                                                                        		{
			                                                                        			Caption =
			                                                                        				Properties.Resources.OrchestraInfoPage_OpenQualificationChoose_ColumnCaption,
			                                                                        			Width = 150,
			                                                                        			DataFunction = a => a.Name
			                                                                        		}
			                                                                        },
			                                                                        Properties.Resources.OrchestraInfoPage_OpenQualificationChoose_DialogCaption,
			                                                                        Properties.Resources.OrchestraInfoPage_OpenQualificationChoose_DialogDescription );
			// A null result leaves the person and both lists unchanged.
			if (selected == null) {
				return;
			}

			//Verknüpfungen von Person und Qualifikation werden sofort angelegt, anderenfalls kann die Qualifikation unter vertraglichen Qualifikationen nicht angezeigt werden,
			//da beim Laden des rechten ListViews geprüft wird, welche Qualifikationen der Person schon zugeordnet worden sind.
			var addedPersonQualifications = new List<ts_DataQualification_Person>();
			foreach (ts_DataQualification qualification in selected) {
				ts_DataQualification_Person personQualification = Contract.Person.Qualifications.Add( qualification );
				personQualification.Save();
				addedPersonQualifications.Add( personQualification );
			}

			// Rebuilds the left list from the person's updated qualifications minus whatever is
			// now in the right list, so unsaved moves into the contract list are kept.
			ctrlDoubleListQualifications.SetSourceItems( Contract.Person.Qualifications.Except( ctrlDoubleListQualifications.GetTargetItems<ts_DataQualification_Person>() ), personQalification => personQalification.Qualification.Name );
		}
	}
}
