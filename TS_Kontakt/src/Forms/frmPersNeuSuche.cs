/*
 * Searches existing contacts as the user types names and either returns a chosen existing person
 * or creates and saves a new one. Each change to the name boxes or the category regenerates the
 * search name (unless the user typed it by hand) and restarts a 400 ms timer, and only when the
 * timer fires does RunSelection query active persons and fill the grid. Choosing a row through the
 * link column or btnTake sets Person and closes with OK. btn_aufnahme instead validates the
 * inputs, rejects a search name that already exists, saves a new record and sets IsNewContact. The
 * constructors decide which categories are offered, while gender, owner groups and grid columns
 * are filled on Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Core.Forms;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;

namespace Jalbeno.Kontakt.Forms
{
	public partial class frmPersNeuSuche : Form
	{
     
		/// <summary>
		/// Kind used as the second name filter in RunSelection; only the category constructor sets
		/// it to something other than Both.
		/// </summary>
		private readonly ts_DataContactCategory.CompanyPerson m_companyOrPerson = ts_DataContactCategory.CompanyPerson.Both;
        /// <summary>
        /// True while the search name is derived from the names; a key press in the search box
        /// clears it, and emptying that box sets it again.
        /// </summary>
        private bool m_fAutoGenerate = true;
        /// <summary>
        /// Kept so SetOpenText can rename the link column; stays null until InitColumns runs on
        /// Load.
        /// </summary>
        private LinkGridColumn m_linkCol;
        private IMessageService m_messageService;
        private IContactService m_contactService;

        /// <summary>
        /// Offers every category except ID 0, sorted by name, with nothing preselected, and labels
        /// the take button for opening.
        /// </summary>
        public frmPersNeuSuche()
        {
            Initialize();

            btnTake.Text = Kontakt.Properties.Resources.frmPersNeuSuche_Open;

            if (DesignUtilities.InDesignMode) return;

            luePersKat.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.ContactCategory).Where(n => n.ContactCategoryID != 0).OrderBy(n => n.ContactCategoryName).ToList();
        }

        /// <summary>
        /// Offers only categories of the given kind and preselects the first; the stored kind also
        /// narrows every search.
        /// </summary>
        public frmPersNeuSuche(ts_DataContactCategory.CompanyPerson companyOrPerson)
        {
            Initialize();

            btnTake.Text = Kontakt.Properties.Resources.frmPersNeuSuche_Assign;
            m_companyOrPerson = companyOrPerson;

            if (DesignUtilities.InDesignMode) return;

            luePersKat.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.ContactCategory).Where(n => n.ContactCategoryID != 0 && n.CompanyOrPerson == companyOrPerson).OrderBy(n => n.ContactCategoryName).ToList();
			luePersKat.SelectFirstItem();
        }

        /// <summary>
        /// Offers exactly the given categories, sorted by name; the search kind filter stays Both.
        /// </summary>
        public frmPersNeuSuche(IEnumerable<ts_DataContactCategory> possibleCategories)
        {
            Initialize();

            btnTake.Text = Kontakt.Properties.Resources.frmPersNeuSuche_Assign;

            if (DesignUtilities.InDesignMode) return;

            luePersKat.Properties.DataSource = possibleCategories.OrderBy(n => n.ContactCategoryName).ToList();
            luePersKat.SelectFirstItem();
        }

        /// <summary>
        /// Shared by all constructors; services are resolved and the category columns added only
        /// outside design mode, before each constructor assigns the data source.
        /// </summary>
        private void Initialize()
		{
			InitializeComponent();
			InitInputfields();

			if (DesignUtilities.InDesignMode) return;

            m_messageService = Dependency.Resolve<IMessageService>();
            m_contactService = Dependency.Resolve<IContactService>();

			InitCboPersKat();
        }

		private void InitInputfields()
		{
			txt_Nachname.MaxLength = 60;
			txt_Vorname.MaxLength = 60;		
			txt_Suchname.MaxLength = 20;		
		}

		private void InitCboPersKat()
		{
			luePersKat.Properties.Columns.Add(new LookUpColumnInfo("ContactCategoryName", Kontakt.Properties.Resources.frmPersNeuSuche_PersonCategorySelector_NameColumnCaption));
			luePersKat.Properties.Columns.Add(new LookUpColumnInfo("AdressartBez", Kontakt.Properties.Resources.frmPersNeuSuche_PersonCategorySelector_AddressTypeColumnCaption));
			luePersKat.Properties.DisplayMember = "ContactCategoryName";
			luePersKat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			luePersKat.Properties.ShowHeader = true;
			luePersKat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // Starts empty even though null input is disallowed, so ContactCategory is null until
            // a selection is made.
            luePersKat.EditValue = null;

			// Category text changes follow the same path as name edits: regenerate the search name
			// and restart the timer.
			luePersKat.TextChanged += Standard_TextChange;
		}
        
		private void InitCboModulGroup()
		{
			cboModulOwner.Properties.Columns.Add(new LookUpColumnInfo("Name"));
			cboModulOwner.Properties.DisplayMember = "Name";
			cboModulOwner.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			cboModulOwner.Properties.ShowHeader = false;
			cboModulOwner.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;

			// Owner candidates are the user's module groups with write right Yes, minus those
			// whose module the contact service lists as not creatable, sorted by name.
			IList<ts_DataGroup> modulGroup = ts_evt.Security.User.UserGroups
				.Where(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Module && n.Schreiben == GroupRight.Yes)
				.Select(n => n.Gruppe)
				.Where(n => !m_contactService.NotCreatableByUserModulList.Contains(n.Modul))
				.OrderBy(n => n.Name)
				.ToList();

			// With no owner group the three name boxes are disabled, so no search can be typed.
			if (modulGroup.Count == 0) 
			{
				Disable();
				return;
			}

			cboModulOwner.Properties.DataSource = modulGroup;
            // Caps the dropdown at five rows, e.g. 3 groups give 3 rows and 12 give 5.
            cboModulOwner.Properties.DropDownRows = Math.Min(modulGroup.Count, 5);

			// A preset ModulGroup wins; otherwise the user's default group is selected, falling
			// back to the first item when IndexOf returns -1. With neither, nothing is selected
			// and creation stops at the owner check.
			if (ModulGroup != null)
				cboModulOwner.EditValue = ModulGroup;
            else if (ts_evt.Security.User.GetDefaultGroup() != null)
            {
                int defaultGroup = modulGroup.IndexOf(ts_evt.Security.User.GetDefaultGroup());
                cboModulOwner.ItemIndex = defaultGroup >= 0 ? defaultGroup : 0;
            }
		}

        private void Disable()
        {
            txt_Vorname.Enabled = false;
            txt_Nachname.Enabled = false;
            txt_Suchname.Enabled = false;

        }

		private void InitCboGender()
		{
			cboGender.Properties.Columns.Add(new LookUpColumnInfo("Anrede"));
			cboGender.Properties.DisplayMember = "Anrede";
			cboGender.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			cboGender.Properties.ShowHeader = false;
			cboGender.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			
            var genders = ts_evt.BasicCache.GetData_C<ts_DataAnrede_C>(ts_BasicData.Personalanrede).ToList();
			cboGender.Properties.DataSource = genders;
            cboGender.Properties.DropDownRows = Math.Min(genders.Count, 5);
        }

		private void InitColumns()
		{
			ctrlDataClassGrid1.AllowAddNew = false;
			ctrlDataClassGrid1.EnableCursor = true;
			ctrlDataClassGrid1.ExtendLastColumn = true;
			ctrlDataClassGrid1.AllowDelete = false;
			ctrlDataClassGrid1.AllowEditing = false;
			ctrlDataClassGrid1.EnableSmartSave = false;

            // The link column passes its row's item to TakeCurrentPerson and is captioned with
            // btnTake's current text.
            m_linkCol = new LinkGridColumn("##TakePerson##", "", typeof(string), -1, TakeCurrentPerson, btnTake.Text);
			ctrlDataClassGrid1.Columns.Add(m_linkCol);

            ctrlDataClassGrid1.Columns.Add(new GridColumn("AnredeFirma", frmPersNeuSuche_SR.Column_Salutation_Caption, typeof(string), 70));
			ctrlDataClassGrid1.Columns.Add(new GridColumn("Fullname", frmPersNeuSuche_SR.Column_Name_Caption, typeof(string), 140));
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Ort", frmPersNeuSuche_SR.Column_City_Caption, typeof(string), 100));
            ctrlDataClassGrid1.Columns.Add(new GridColumn("BesitzerGruppe", "", typeof(ts_DataGroup), 70));
            ctrlDataClassGrid1.Columns.Add(new GridColumn("IsInactive", frmPersNeuSuche_SR.Column_Inactive_Caption, typeof(bool), 40));
        }

		public ts_DataPersonal Person { get; private set; }

        public string Nachname
        {
			get
			{
				return txt_Nachname.Text;
			}
			set
			{
				// Capitalizes words on set while the getter returns raw text; setting it raises
				// TextChanged, which regenerates the search name and restarts the timer.
				txt_Nachname.Text = value.CapitalizeWords();
			}
        }

        public string Vorname
        {
            get
            {
				return txt_Vorname.Text;
            }
            set
            {
				txt_Vorname.Text = value.CapitalizeWords();
            }
        }

        public ts_DataAnrede Title 
		{
			get
			{
				return cboGender.EditValue as ts_DataAnrede;
			}
			set
			{
				cboGender.EditValue = value;
			}
		}

        /// <summary>
        /// Empty or null text is ignored; the link column is renamed only once it exists.
        /// </summary>
        public void SetOpenText(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                btnTake.Text = text;
                if (m_linkCol != null)
                    m_linkCol.Name = text;
            }
        }

        /// <summary>
        /// Read by InitCboModulGroup on Load, so it must be set before the form is shown.
        /// </summary>
        public ts_DataGroup ModulGroup { get; set; }

        public ts_DataContactCategory ContactCategory 
		{
			get
			{
				return luePersKat.EditValue as ts_DataContactCategory;
			}
			set
			{
				// Null is ignored, so this setter cannot clear the selection.
				if (value != null)
					luePersKat.EditValue = value;
			}
		}

        public bool IsNewContact { get; private set; }
        
		/// <summary>
		/// A value that is not a person leaves the dialog open with Person null.
		/// </summary>
		private void TakeCurrentPerson(object person)
        {
            Person = person as ts_DataPersonal;

            if (Person != null)
            {
                IsNewContact = false;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

     	private void RunSelection()
		{
			// Needs at least 2 characters across last and first name, or 2 in the search name: "A"
			// + "" with search "B" clears the grid, while "A" + "B" runs the search.
			if (( txt_Nachname.Text.Length + txt_Vorname.Text.Length) < 2 && txt_Suchname.Text.Length < 2)
			{
				ctrlDataClassGrid1.DataSource = null;
				return;
			}

            this.Cursor = Cursors.WaitCursor;

            // Aktuelle Auswahl erfragen
            var filter = new PersonFilter();
            // Kind of the selected category, or null when none is selected.
            var personCategory = luePersKat.EditValue == null ? (ts_DataContactCategory.CompanyPerson?)null : ((ts_DataContactCategory)luePersKat.EditValue).CompanyOrPerson;

            filter.SearchNamesLike(txt_Suchname.Text, txt_Nachname.Text, txt_Vorname.Text, personCategory);
            // Second call with the same names, constrained by the kind passed to the constructor.
            filter.SearchNamesLike(txt_Suchname.Text, txt_Nachname.Text, txt_Vorname.Text, (ts_DataContactCategory.CompanyPerson?)m_companyOrPerson);

            filter.Sort = new List<PersonFilter.SortBy>()
			                  {
									PersonFilter.SortBy.Fullname,
			                  };

            filter.ActiveInactiveFilter = FilterActiveInactivePersons.OnlyActives;

			var searchQuery = new ts_DataPersonal_C(ts_evt.aktConnection, filter);
            IList<ts_DataPersonal> persons = searchQuery.ToList();

            // Auswahl Button je nach bestehenden Treffern aktivieren/deaktivieren
            btnTake.Enabled = persons.Count > 0;
                        
            ctrlDataClassGrid1.DataSource = persons;
            this.Cursor = Cursors.Default;
		}

		private void MakeSuchname()
		{
			if (m_fAutoGenerate && ContactCategory != null)
			{
				// Runs only while auto-generation is on and a category is selected; the service
				// builds the name from the category's kind, last name and first name.
				txt_Suchname.Text = m_contactService.CreateSearchName(ContactCategory.CompanyOrPerson, txt_Nachname.Text, txt_Vorname.Text);
			}
		}

		#region events
		private void Standard_TextChange(object sender, EventArgs e)
		{
            // Edits typed into the search box by hand skip regeneration. When MakeSuchname writes
            // that box itself, the same text is written again and WinForms raises no further
            // TextChanged, so the loop ends.
            if (sender != txt_Suchname || m_fAutoGenerate)
                MakeSuchname();
                        
            // Timer neu starten
            timer.Stop();
            timer.Interval = 400;
            timer.Start();
		}

        private void frm_PersNeuSuche_Load(object sender, EventArgs e)
        {
            // Runs on Load, after callers have had the chance to set ModulGroup.
            InitCboGender();
            InitCboModulGroup();
            InitColumns();
        }

        private void btn_aufnahme_Click(object sender, EventArgs e)
        {
			// Checks run in order (category, last name, search name, owner, uniqueness); the first
			// failure shows an error and leaves the dialog open.
			if (ContactCategory == null)
			{
                m_messageService.ShowError(frmPersNeuSuche_SR.PersonCategoryMissing_Message, frmPersNeuSuche_SR.Missing_Message_Caption);
				return;
			}

			if (txt_Nachname.Text.Length < 1) 
			{ 
                m_messageService.ShowError(frmPersNeuSuche_SR.LastNameMissing_Message, frmPersNeuSuche_SR.Missing_Message_Caption);
				return;
			}

			if (txt_Suchname.Text.Length < 1) 
			{
                m_messageService.ShowError(frmPersNeuSuche_SR.SearchnameMissing_Message, frmPersNeuSuche_SR.Missing_Message_Caption);
				return;
			}

			if (cboModulOwner.EditValue == null)
			{ 
                m_messageService.ShowError(Kontakt.Properties.Resources.frmPersNeuSuche_OwnerMissingError, frmPersNeuSuche_SR.Missing_Message_Caption);
				return;
			}

            // Any existing person whose search name equals the entered one exactly blocks
            // creation.
            if (
                    new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter() { Searchname = txt_Suchname.Text, SearchnameBy = PersonFilter.RelationalOperator.Equal }).FirstOrDefault()
                    
                    != null)
            {
                m_messageService.ShowError(frmPersNeuSuche_SR.SearchnameMissing_Message, frmPersNeuSuche_SR.Missing_Message_Caption);
                return;
            }

			// Null means saving failed and the error was already shown, so the dialog stays open.
			Person = GetNew();
			if (Person == null)
				return;
			DialogResult = DialogResult.OK;
			Close();
        }

		private ts_DataPersonal GetNew()
        {	
			ts_DataPersonal person = new ts_DataPersonal_C(ts_evt.aktConnection, -1).GetNew();
			person.Nachname = txt_Nachname.Text;
			person.Vorname = txt_Vorname.Text;
			person.Suchname = txt_Suchname.Text;
			// Gender is optional; company categories clear it.
			if (cboGender.EditValue != null)
				person.DataAnrede = (ts_DataAnrede) cboGender.EditValue;
			person.BesitzerGruppe = (ts_DataGroup) cboModulOwner.EditValue;
			person.ContactCategory = ContactCategory;
			person.IsInactive = false;
			person.IsPublic = chkPublic.Checked;

			string message;
            if (!person.Save(out message))
            {
				m_messageService.ShowError(message);
				return null;
            }

            IsNewContact = true;
			return person;
		}

		private void txt_Suchname_KeyDown(object sender, KeyEventArgs e)
		{
            // Any key, including navigation keys, switches off auto-generation.
            m_fAutoGenerate = false;
		}

        private void txt_Suchname_KeyUp(object sender, KeyEventArgs e)
        {
            // Emptying the box hands the search name back to auto-generation.
            if (txt_Suchname.Text == string.Empty)
                m_fAutoGenerate = true;
        }

        private void luePersKat_EditValueChanged(object sender, EventArgs e)
        {
            ts_DataContactCategory cat = ContactCategory;

            // Address types at or above Company count as companies: gender is cleared and
            // disabled, public is checked and the name labels switch; otherwise public is
            // unchecked.
            if (cat != null && cat.Adressart >= ts_DataContactCategory.AddressType.Company)
            {
                cboGender.EditValue = null;
                cboGender.Enabled = false;
                chkPublic.Checked = true;
                lb_Vorname.Text = frmPersNeuSuche_SR.CompanyFirstName_Text;
                label2.Text = frmPersNeuSuche_SR.CompanyLastName_Text;
            }
            else
            {
                cboGender.Enabled = true;
                chkPublic.Checked = false;
                lb_Vorname.Text = frmPersNeuSuche_SR.PersonFirstName_Text;
                label2.Text = frmPersNeuSuche_SR.PersonLastName_Text;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped first so each burst of typing triggers exactly one search.
            timer.Stop();
            RunSelection();
        }
		#endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnTake_Click(object sender, EventArgs e)
        {
            // Uses the grid's current row; when it is not a person nothing happens.
            TakeCurrentPerson(ctrlDataClassGrid1.Current);
        }

        private void frmPersNeuSuche_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic named after the form's Name.
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }
    }
}
