/*
 * Edits the name fields of one ts_DataPersonal record and its optional PersDetails. The
 * constructor lets Init bind every control against type-only sources, then points those sources at
 * the real objects. Closing runs through ContactNameDialog_FormClosing. It commits edits, keeps
 * the dialog open on an empty last name, and asks before accepting a first and last name pair that
 * another person already has.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Kontakt.Forms.Controls;

namespace Jalbeno.Kontakt.Forms {
	public partial class ContactNameDialog : Form {
		/// <summary>
		/// The caller's own object; the bindings edit it directly, not a copy.
		/// </summary>
		private readonly ts_DataPersonal m_person;
		private readonly IMessageService m_messageService;
		private TextBox txtFirstname;
		private DevExpress.XtraEditors.LookUpEdit cboGender;
		private TextBox txtName;
		private TextBox txtFirstNameShort;
		private Label lblGender;
		private Label lblFirstNameShortDescription;
		private Label lblFirstNameShort;
		private Label lblFirstName;
		private Label lblName;
		private Label lblCivilName;
		private Label lblCivilFirstName;
		private TextBox txtCivilName;
		private TextBox txtCivilFirstName;
		private Label lblMatchCode;
		private TextBox txtMatchCode;
		private Label label1;
		private LabelWithDivider lblCivilNames;
		private Button btnOK;
		private BindingSource bsPersonal;

		private Label lblTitle;
		private TextBox txtTitle;
		private BindingSource bsPersonalDetails;
		private LabelWithDivider lblNames;
		private LabelWithDivider lblMisc;
		private TextBox txtMiddleNames;
		private Label lblMiddleNames;

		/// <summary>
		/// Erzeugt einen neuen Dialog zum editieren von Personendaten
		/// </summary>
		public ContactNameDialog() {
			// Init is not called here, so no bindings exist and both fields stay null.
			InitializeComponent();
		}

		/// <summary>
		/// Erzeugt einen neuen Dialog zum editieren von Personendaten
		/// </summary>
		/// <param name="messageService">message service</param>
		/// <param name="person">Personendatensatz</param>
		public ContactNameDialog(IMessageService messageService, ts_DataPersonal person) {
			Requires.NotNull(person, "person");
			Requires.NotNull(messageService, "messageService");
			m_person = person;
			m_messageService = messageService;
			InitializeComponent();
			// Must follow InitializeComponent, which creates the controls, and must precede the
			// DataSource assignments below, which replace the type-only sources Init binds to.
			Init();
			if (m_person.ContactCategory.CompanyOrPerson == ts_DataContactCategory.CompanyPerson.Person) {
				lblFirstName.Text = ctrl_Person_SR.Person_FirstName;
				lblName.Text = ctrl_Person_SR.Person_LastName;
			} else {
				lblFirstName.Text = ctrl_Person_SR.Company_FirstName;
				lblName.Text = ctrl_Person_SR.Company_LastName;
			}
			// Without PersDetails, bsPersonalDetails keeps only the type set in Init, so these
			// boxes have no record behind them and are disabled instead.
			if (m_person.PersDetails == null) {
				txtCivilName.Enabled = false;
				txtCivilFirstName.Enabled = false;
				txtMiddleNames.Enabled = false;
			} else {
				bsPersonalDetails.DataSource = m_person.PersDetails;
			}
			bsPersonal.DataSource = m_person;
			// Unlike the text boxes, whose ReadOnly is bound to IsLocked, the gender lookup is set
			// once here and does not follow later changes of the lock flag.
			cboGender.Enabled = !m_person.IsLocked;
		}

		/// <summary>
		/// Initialisiert die Controls und bindet die Daten
		/// </summary>
		private void Init() {
			txtTitle.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			txtTitle.AutoCompleteSource = AutoCompleteSource.CustomSource;
			AutoCompleteStringCollection ac = new AutoCompleteStringCollection();
			ac.AddRange(new[] { ctrl_Person_SR.Title_Doctor, ctrl_Person_SR.Title_Professor });
			txtTitle.AutoCompleteCustomSource = ac;

			// Datenbindung
			bsPersonal.DataSource = typeof (ts_DataPersonal);
			// A type as data source gives each binding source that class's property list, so the
			// bindings below can be created before any record is assigned.
			bsPersonalDetails.DataSource = typeof (ts_DataPersDetail);

			cboGender.Properties.ShowHeader = false;
			cboGender.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
			cboGender.Properties.DisplayMember = "Name";
			cboGender.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataAnrede_C>(ts_BasicData.Anrede).ToList();

			cboGender.DataBindings.Add("EditValue", bsPersonal, "DataAnrede");
			txtFirstname.DataBindings.Add("Text", bsPersonal, "Vorname");
			txtName.DataBindings.Add("Text", bsPersonal, "Nachname");
			txtFirstNameShort.DataBindings.Add("Text", bsPersonal, "VornKurz");
			txtMatchCode.DataBindings.Add("Text", bsPersonal, "MatchCode");
			txtTitle.DataBindings.Add("Text", bsPersonal, "Titel");
			txtCivilName.DataBindings.Add("Text", bsPersonalDetails, "CivilLastName");
			txtCivilFirstName.DataBindings.Add("Text", bsPersonalDetails, "CivilFirstName");
			txtMiddleNames.DataBindings.Add("Text", bsPersonalDetails, "MiddleNames");

			// Locked records stay visible but read-only; the detail boxes follow the lock flag of
			// PersDetails rather than that of the person.
			txtFirstname.DataBindings.Add("ReadOnly", bsPersonal, "IsLocked");
			txtName.DataBindings.Add("ReadOnly", bsPersonal, "IsLocked");
			txtFirstNameShort.DataBindings.Add("ReadOnly", bsPersonal, "IsLocked");
			txtMatchCode.DataBindings.Add("ReadOnly", bsPersonal, "IsLocked");
			txtTitle.DataBindings.Add("ReadOnly", bsPersonal, "IsLocked");
			txtCivilName.DataBindings.Add("ReadOnly", bsPersonalDetails, "IsLocked");
			txtCivilFirstName.DataBindings.Add("ReadOnly", bsPersonalDetails, "IsLocked");
			txtMiddleNames.DataBindings.Add("ReadOnly", bsPersonalDetails, "IsLocked");
		}

		/// <summary>
		/// Only closes; every check is in ContactNameDialog_FormClosing, which may cancel this.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			Close();
		}

		private void ContactNameDialog_FormClosing(object sender, FormClosingEventArgs e) {
			// Commits pending edits to both objects first, so they hold the typed values even when
			// closing is cancelled below.
			bsPersonal.EndEdit();
			bsPersonalDetails.EndEdit();
			// An empty last name keeps the dialog open; the duplicate check below still runs.
			if (txtName.Text.Length == 0) {
				e.Cancel = true;
			}
			if (txtFirstname.Text.Length > 0) // Peron mit Vornamen, auf existenz einer Person testen
			{
				// Finds other persons with the same last and first name; NoPersId leaves this
				// record out of the count.
				PersonFilter filter = new PersonFilter {
					NoPersId = m_person.PersNr,
					IgnoreSpecialChar = true,
					Lastname = txtName.Text,
					Firstname = txtFirstname.Text,
				};
				int count = new ts_DataPersonal_C(ts_evt.aktConnection, filter).Count;
				// Example: one other match gives count 1, and any answer but Yes cancels closing
				// so the names can be changed.
				if (count > 0) {
					MessageServiceResult result = m_messageService.AskYesNoQuestion(String.Format(ctrl_Person_SR.PersonAlreadyExists_Message, txtFirstname.Text, txtName.Text), ctrl_Person_SR.PersonAlreadyExists_Caption);
					if (result != MessageServiceResult.Yes) e.Cancel = true;
				}
			}
		}
	}
}
