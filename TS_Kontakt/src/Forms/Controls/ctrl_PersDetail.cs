/*
 * Shows and edits one person's detail record, staff data and bank accounts in a WinForms user
 * control. The constructor binds every control once to three binding sources that start out typed
 * on their record classes; setting Person then calls SetPers and initFormData, which clear those
 * sources and fill them with the person's PersDetails, PersEmployee and BankAccounts. Most
 * ReadOnly and Enabled states follow an IsLocked flag: the details record's flag for the upper
 * fields, each bank account's own flag for the bank panel. Save pushes pending edits from all
 * three sources into the records before the category sub-control and the person are saved. The tax
 * office and health insurance lookups share lists loaded once, and can create a new contact from
 * typed text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Security;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Budget;

namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class ctrl_PersDetail : UserControl, IPersonTabControl, IPersonControl
    {
        public ctrl_PersDetail()
        {
            InitializeComponent();

            // In the designer the control stops here, so no bindings, toolbar images or resolved
            // services exist there; at run time every later step depends on these bindings being
            // made exactly once.
            if (DesignUtilities.InDesignMode)
                return;

            InitBinding();
            InitBankBinding();

            tsUndoItem.Image = Jalbeno.Core.ImageResources.Undo;
            tsSaveItem.Image = Jalbeno.Core.ImageResources.Save;

            tsbBankNew.Image = Jalbeno.Core.ImageResources.Add;
            tsBankDelete.Image = Jalbeno.Core.ImageResources.Delete;

            // Both services are resolved after the bindings but before any person can be set, and
            // initFormData, Save and the bank handlers use them without null checks.
            m_messageService = Dependency.Resolve<IMessageService>();
            m_contactService = Dependency.Resolve<IContactService>();
        }

        [Localizable(false)]
        void InitBinding()
        {
           // Giving the BindingSource a type supplies the property list, so the bindings below can
           // be created while no record exists; initFormData later adds the real record.
           bsDetails.DataSource = typeof(ts_DataPersDetail);

            // Date pickers use formatting and OnValidation, so a new date reaches the record only
            // when the picker is validated, and a null value is allowed.
            dtpBirthday.DataBindings.Add("Value", bsDetails, "Geburtsdatum", true, DataSourceUpdateMode.OnValidation);
            dtpDayOfDeath.DataBindings.Add("Value", bsDetails, "DayOfDeath", true, DataSourceUpdateMode.OnValidation);
            // Enabled is the inverse of IsLocked: the Format delegate negates the bool, so a
            // locked record (true) shows a disabled picker (false).
            dtpBirthday.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };
            dtpDayOfDeath.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };

            txtPlaceOfBirth.DataBindings.Add("Text", bsDetails, "Geburtsort");
            // ReadOnly takes IsLocked as it is, with no conversion, because both mean the same
            // thing for a text box.
            txtPlaceOfBirth.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtNationality.DataBindings.Add("Text", bsDetails, "Nationalitaet");
            txtNationality.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtSocialInsuranceNo.DataBindings.Add("Text", bsDetails, "VersNr");
            txtSocialInsuranceNo.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtTaxOffice.DataBindings.Add("Text", bsDetails, "Finanzamt");
            txtTaxOffice.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtTaxNo.DataBindings.Add("Text", bsDetails, "SteuerNr");
            txtTaxNo.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");
            txtUst.DataBindings.Add("Text", bsDetails, "UstID");
            txtUst.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtCivilLastName.DataBindings.Add("Text", bsDetails, "CivilLastName");
            txtCivilLastName.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtCivilFirstName.DataBindings.Add("Text", bsDetails, "CivilFirstName");
            txtCivilFirstName.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtStageNo.DataBindings.Add("Text", bsDetails, "StageSupplyNo");
            txtStageNo.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtHealthFund.DataBindings.Add("Text", bsDetails, "HealthFund");
            txtHealthFund.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            // The items are the enum values themselves, so SelectedItem can be bound directly to
            // FamilyStatusId.
            cboFamilyState.DataSource = Enum.GetValues(typeof(ts_DataPersDetail.eFamilyStatusId));
            cboFamilyState.DataBindings.Add("SelectedItem", bsDetails, "FamilyStatusId");
            cboFamilyState.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };

            dtpPassportDateOfIssue.DataBindings.Add("Value", bsDetails, "PassDateOfIssue", true, DataSourceUpdateMode.OnValidation);
            dtpPassportDateOfIssue.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };

            txtPassportDateOfExpire.DataBindings.Add("Value", bsDetails, "PassExpirationDate", true, DataSourceUpdateMode.OnValidation);
            txtPassportDateOfExpire.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };

            txtPassNr.DataBindings.Add("Text", bsDetails, "PassNr");
            txtPassNr.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtPassportOffice.DataBindings.Add("Text", bsDetails, "PassAmt");
            txtPassportOffice.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtPassportPlaceOfIssue.DataBindings.Add("Text", bsDetails, "PassCity");
            txtPassportPlaceOfIssue.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtMiddleNames.DataBindings.Add("Text", bsDetails, "MiddleNames");
            txtMiddleNames.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtIdentityCardNo.DataBindings.Add("Text", bsDetails, "IdentityCardNo");
            txtIdentityCardNo.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            txtIdentityCardIssuedIn.DataBindings.Add("Text", bsDetails, "IdentityCardIssuedIn");
            txtIdentityCardIssuedIn.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");

            dtpIdentityCardIssuedOn.DataBindings.Add("Value", bsDetails, "IdentityCardIssuedOn", true, DataSourceUpdateMode.OnValidation);
            dtpIdentityCardIssuedOn.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };

            dtpIdentityCardValidTo.DataBindings.Add("Value", bsDetails, "IdentityCardValidTo", true, DataSourceUpdateMode.OnValidation);
            dtpIdentityCardValidTo.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };

            txtHealthInsuranceNo.DataBindings.Add("Text", bsDetails, "HealthInsuranceNo");
            txtHealthInsuranceNo.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");
            // The list items expose Key and Value; the combo shows Value and writes Key into
            // HealthInsuranceType through SelectedValue.
            cboHealthInsuranceType.DataSource = ts_Tools.EnumToList<HealthInsuranceType>();
            cboHealthInsuranceType.DisplayMember = "Value";
            cboHealthInsuranceType.ValueMember = "Key";
            cboHealthInsuranceType.DataBindings.Add("SelectedValue", bsDetails, "HealthInsuranceType");
            cboHealthInsuranceType.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };

            // The lookup shows the Suchname and Fullname columns and displays Suchname; EditValue
            // is bound to the HealthInsurance property, which SelectNewContact fills with a
            // ts_DataPersonal object.
            cboHealthInsurance.Properties.Columns.Add(new LookUpColumnInfo("Suchname", ctrl_PersDetail_SR.SearchnameCaption));
            cboHealthInsurance.Properties.Columns.Add(new LookUpColumnInfo("Fullname", ctrl_PersDetail_SR.HealthInsurance_Caption));
            cboHealthInsurance.DataBindings.Add("EditValue", bsDetails, "HealthInsurance", true);
            cboHealthInsurance.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };
            cboHealthInsurance.Properties.DisplayMember = "Suchname";

            // With an empty NullText, an editor without a value shows a blank box.
            cboHealthInsurance.Properties.NullText = string.Empty;

            cboTaxOffice.Properties.Columns.Add(new LookUpColumnInfo("Suchname", ctrl_PersDetail_SR.SearchnameCaption));
            cboTaxOffice.Properties.Columns.Add(new LookUpColumnInfo("Fullname", ctrl_PersDetail_SR.TaxOffice_Caption));
            cboTaxOffice.DataBindings.Add("EditValue", bsDetails, "TaxOffice", true);
            cboTaxOffice.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };
            cboTaxOffice.Properties.DisplayMember = "Suchname";
            
            cboTaxOffice.Properties.NullText = string.Empty;

            // Country code is both value and display member; the country list itself is assigned
            // once in initFormData.
            cboCountryCode.ValueMember = "Land";
            cboCountryCode.DisplayMember = "Land";   
            cboCountryCode.ColumnWidths = "30";
            cboCountryCode.ColumnNames = "Land;LandLang";

            // Staff data has its own source, but the management domain's ReadOnly state follows
            // the details record's IsLocked, not a flag on the staff record.
            bsEmployeeData.DataSource = typeof(ts_DataPersEmployee);
            txtManagementDomain.DataBindings.Add("ReadOnly", bsDetails, "IsLocked");
            txtManagementDomain.DataBindings.Add("Text", bsEmployeeData, "ManagementDomainNo");           

            cboCostCenter.DataBindings.Add("Enabled", bsDetails, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };
            // The cost centre list comes from the basic data cache and is assigned once, for all
            // persons shown.
            cboCostCenter.DataSource = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter);
            // SelectedItem is bound to DefaultCostCenter; both null settings make an empty
            // selection write null and a null value show no selection.
            Binding binding = cboCostCenter.DataBindings.Add("SelectedItem", bsEmployeeData, "DefaultCostCenter");
            binding.FormattingEnabled = true;
            binding.DataSourceNullValue = null;
            binding.NullValue = null;  
        }

        void InitBankBinding()
        {
            // Same typed-source pattern as InitBinding; the person's BankAccounts list replaces
            // this type in initFormData.
            bsBank.DataSource = typeof(ts_DataBankAccount);

            txtBankName.DataBindings.Add("Text", bsBank, "BankName");
            txtBankName.DataBindings.Add("ReadOnly", bsBank, "IsLocked");

            txtBankCode.DataBindings.Add("Text", bsBank, "BankCode");
            txtBankCode.DataBindings.Add("ReadOnly", bsBank, "IsLocked");

            txtAccountNumber.DataBindings.Add("Text", bsBank, "AccountNumber");
            txtAccountNumber.DataBindings.Add("ReadOnly", bsBank, "IsLocked");

            txtAccountHolder.DataBindings.Add("Text", bsBank, "AccountHolder");
            txtAccountHolder.DataBindings.Add("ReadOnly", bsBank, "IsLocked");

            txtSWIFTNumber.DataBindings.Add("Text", bsBank, "SWIFTNumber");
            txtSWIFTNumber.DataBindings.Add("ReadOnly", bsBank, "IsLocked");

            txtIban.DataBindings.Add("Text", bsBank, "Iban");
            txtIban.DataBindings.Add("ReadOnly", bsBank, "IsLocked");

            cboCountryCode.DataBindings.Add("Text", bsBank, "CountryCode");
            cboCountryCode.DataBindings.Add("Enabled", bsBank, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };

            txtCity.DataBindings.Add("Text", bsBank, "City");
            txtCity.DataBindings.Add("ReadOnly", bsBank, "IsLocked");

            txtPostalCode.DataBindings.Add("Text", bsBank, "PostalCode");
            txtPostalCode.DataBindings.Add("ReadOnly", bsBank, "IsLocked");

            txtNote.DataBindings.Add("Text", bsBank, "Note");
            txtNote.DataBindings.Add("ReadOnly", bsBank, "IsLocked");

            // Sort is used as an index into the six fixed resource items of cboBankSort, so its
            // values run from 0 to 5.
            cboBankSort.DataBindings.Add("SelectedIndex", bsBank, "Sort");
            cboBankSort.DataBindings.Add("Enabled", bsBank, "IsLocked").Format += delegate(object sender, ConvertEventArgs e) { e.Value = !((bool)e.Value); };
        }

        #region Member
        /// <summary>
        /// Currently shown person; null means the control is disabled and empty.
        /// </summary>
        ts_DataPersonal m_person;
        /// <summary>
        /// The health insurance and tax office lists are created together on the first initFormData
        /// and then kept for every later person.
        /// </summary>
        ts_DataPersonal_C m_healthInsurences;
        ts_DataPersonal_C m_taxOffices;
        IMessageService m_messageService = null;
        Jalbeno.Core.Interfaces.IContactService m_contactService;
        #endregion

        void initFormData()
        {
            // Both sources are emptied first, so a previous person's records never stay current
            // while the new ones are added.
            bsDetails.Clear();
            bsEmployeeData.Clear();
            
            // Only m_taxOffices is tested, which works because both lists are always created in
            // this same block.
            if (m_taxOffices == null)
            {
                m_taxOffices = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter() { Adressart = ts_DataContactCategory.ts_Adressart.Finanzamt });
                cboTaxOffice.Properties.DataSource = m_taxOffices;

                m_healthInsurences = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter()
                {
                    Adressart = ts_DataContactCategory.ts_Adressart.Krankenkasse
                });
                cboHealthInsurance.Properties.DataSource = m_healthInsurences;
            }
            // The category sub-control gets the person even when it is null, so it is cleared
            // along with this control.
            ctrlPersDataCategoryData1.Person = m_person;

            // Without a person or without PersDetails nothing can be bound, so the else branch
            // disables the whole control.
            if (m_person != null && m_person.PersDetails != null)
            {
                var pan = m_person.PersDetails;

                // The country list is loaded once, sorted by name and copied to an array.
                if (cboCountryCode.DataSource == null)
                    cboCountryCode.DataSource = ts_evt.BasicCache.GetData_C<ts_DataLand_C>(ts_BasicData.Land).OrderBy(l => l.Name).ToArray();

                // Adding the record makes it current and raises CurrentChanged, which extends the
                // lookup lists; their data sources are set above, so this order matters.
                bsDetails.Add(pan);
                bsEmployeeData.Add(m_person.PersEmployee);

                bsBank.DataSource = m_person.BankAccounts;

                // The personnel number is not data-bound: it is copied here and written back by
                // txt_PersNr_Validating.
                txtPersNr.Text = m_person.PersonnelNo;
                // A person who already has a personnel number passes true twice; the contact
                // service's answer alone decides whether the box is read-only.
                bool isWriteProtected = !string.IsNullOrEmpty(m_person.PersonnelNo);
                txtPersNr.ReadOnly = m_contactService.IsPersonWriteProtected(m_person, isWriteProtected, isWriteProtected);

                // Adding or deleting bank accounts is blocked for a locked person; the account
                // fields follow each account's own IsLocked.
                tsBankDelete.Enabled = !m_person.IsLocked;
                tsbBankNew.Enabled = !m_person.IsLocked;
                Enabled = true;
            }
            else
            {
                Enabled = false;
             
                // An empty list, not null, keeps the bank list box and bank bindings attached to a
                // source.
                bsBank.DataSource = new List<ts_DataBankAccount>(0);
                txtPersNr.Text = string.Empty;

                cboFamilyState.SelectedIndex = -1;
            }
        }
         

        void SetPers(ts_DataPersonal Pers)
        {
            m_person = Pers;
            initFormData();
        }
      
        #region IPersonTabControl Members
        /// <summary>
        /// Only the details record is rolled back here; the undo button rejects the whole person
        /// instead.
        /// </summary>
        public void RejectChanges()
        {
            if (m_person != null && m_person.PersDetails != null)
                m_person.PersDetails.RejectChanges();
        }

        /// <summary>
        /// Expects a person to be set, since m_person is used without a check below.
        /// </summary>
        public void Save()
        {
            // EndEdit on each source commits values still held in the bound controls to the
            // records before anything is saved.
            bsBank.EndEdit();
            bsEmployeeData.EndEdit();
            bsDetails.EndEdit();

            ctrlPersDataCategoryData1.Save();
            
            //Änderungen in Details Übernehmen
            string message;
            // On failure the person's save reports a message, which is shown as an error; nothing
            // is returned to the caller.
            if (!m_person.Save(out message))
                m_messageService.ShowError(message);
        } 

        public IPersonControl ParentContainer
        {
            get;
            set;
        }
        #endregion
         
        private void lstBank_SelectedValueChanged(object sender, EventArgs e)
        {
            // The account fields can only be edited while an account is selected in the list.
            pnlBankAccount.Enabled = (lstBank.SelectedItem != null);
        }

        private void tsbBankNew_Click(object sender, EventArgs e)
        {
            // The designer sets AllowNew to false; it is switched on here so that AddNew can raise
            // AddingNew, which supplies the object.
            bsBank.AllowNew = true;
            bsBank.AddNew();
        }

        private void tsBankDelete_Click(object sender, EventArgs e)
        {
            if (bsBank.Current != null)
            {
                if (m_messageService.AskYesNoQuestion(ctrl_PersDetail_SR.DeleteBankAccountConfirmation_Message) == MessageServiceResult.Yes)
                {
                    if (((ts_DataBankAccount)bsBank.Current).Delete())
                        bsBank.RemoveCurrent();
                }
            }

        }

        private void bsBank_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The new account comes from the account collection's GetNew and is tied to the person
            // by PersNr.
            ts_DataBankAccount bac = new ts_DataBankAccount_C(ts_evt.aktConnection).GetNew();
            bac.PersID = m_person.PersNr;
            // The sort index is the count of accounts before the new one is added: with two
            // accounts, Sort becomes 2, the third of the six sort choices.
            bac.Sort = bsBank.Count;
            e.NewObject = bac;
            lstBank.Refresh();
            // Position is capped at the last sort item; with two accounts, Count − 1 = 1 and
            // Items.Count − 1 = 5, so Position becomes 1.
            bsBank.Position = Math.Min(bsBank.Count - 1, cboBankSort.Items.Count - 1);
            txtAccountNumber.Focus();
        }

        private void txt_PersNr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The typed personnel number goes into the person only when the box validates, and
            // only if a person is set.
            if (m_person != null)
                m_person.PersonnelNo = txtPersNr.Text;
        }

        private void cboHealthInsurance_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 0 clears the selection, which through the binding sets HealthInsurance to
            // null.
            if (e.Button.Index == 0)
            {
                cboHealthInsurance.EditValue = null;
            }
        }
        private void cboTaxOffice_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 0 clears the tax office, so TaxOffice becomes null through the binding.
            if (e.Button.Index == 0)
            {
                cboTaxOffice.EditValue = null;
            }
        }

        private void cboTaxOffice_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            // Empty text creates no contact and leaves the editor as it is.
            if (e.DisplayValue.ToString() == string.Empty)
                return;

            // The typed text becomes the last name of a new tax office contact; a null result
            // clears the editor instead of keeping text that matches no list entry.
            IContactViewService vS = Dependency.Resolve<IContactViewService>();
            AddContactParameter param = new AddContactParameter()
            {
                LastName = e.DisplayValue.ToString(),
                AddressType = ts_DataContactCategory.ts_Adressart.Finanzamt
            };
            AddContactResult result = vS.AddContact(param);
            if (result != null)
            {
                SelectNewContact(cboTaxOffice, m_taxOffices, result.Person);
            }
            else
            {
                cboTaxOffice.EditValue = null;    
            }
        }

        private void cboHealthInsurance_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            // Same flow as for the tax office, with the health insurance address type.
            if (e.DisplayValue.ToString() == string.Empty)
                return;

            IContactViewService vS = Dependency.Resolve<IContactViewService>();
            AddContactParameter param = new AddContactParameter()
            {
                LastName = e.DisplayValue.ToString(),
                AddressType = ts_DataContactCategory.ts_Adressart.Krankenkasse
            };
            AddContactResult result = vS.AddContact(param);
            if (result != null)
            {
                SelectNewContact(cboHealthInsurance, m_healthInsurences, result.Person);
            }
            else
            {
                cboHealthInsurance.EditValue = null;
            }
        }

        /// <summary>
        /// Selects a newly made contact in the editor. The shared list keeps it for later persons;
        /// an extended copy bound for this person gets it as well.
        /// </summary>
        private static void SelectNewContact(LookUpEdit editor, ts_DataPersonal_C sharedList, ts_DataPersonal contact)
        {
            sharedList.Add(contact);
            // When ExtendPersonalCBODataSource has put an extended copy in place, adding to the
            // shared list alone would not show the contact; that copy is a List, so the cast
            // holds.
            if (editor.Properties.DataSource != sharedList)
                ((IList<ts_DataPersonal>)editor.Properties.DataSource).Add(contact);
            editor.EditValue = contact;
        }

        private void cboTaxOffice_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void bsDetails_CurrentChanged(object sender, EventArgs e)
        {
            // Runs whenever another details record becomes current, and after the first Add in
            // initFormData.
            ts_DataPersDetail pd = bsDetails.Current as ts_DataPersDetail;
            if (pd == null)
                return;

            // A record's tax office or health insurance may be missing from the shared lists, and
            // the lookup could then not show it.
            ExtendPersonalCBODataSource(pd.TaxOffice, cboTaxOffice, m_taxOffices);
            ExtendPersonalCBODataSource(pd.HealthInsurance, cboHealthInsurance, m_healthInsurences); 
        }

        private void ExtendPersonalCBODataSource(ts_DataPersonal value, LookUpEdit lue, ts_DataPersonal_C basiclist)
        {
            // With no value, or before the lists exist, the editor goes back to the shared list,
            // which drops any copy extended for an earlier record.
            if (basiclist == null || value == null)
            {
                lue.Properties.DataSource = basiclist;
                return;
            }
            
            // A missing value is appended to a new copy; for a shared list of 3 contacts the
            // editor gets a list of 4 with the value last, and the shared list stays unchanged.
            if (!basiclist.Contains(value))
                lue.Properties.DataSource = basiclist.Concat(new[] {value}).ToList(); 
        }

       

        #region IPersonControl Members

        public Jalbeno.DataClasses.Personal.ts_DataPersonal Person
        {
            get { return m_person; }
            // Setting a person, or null, rebuilds all bound data through SetPers.
            set { SetPers(value); }
        }

        public string Caption
        {
            get { return ctrl_PersDetail_SR.Control_Caption; }
        }

        public int Sort
        {
            // Fixed order value among the person tab controls.
            get { return 1; }
        }

        public bool HasReadPermission
        {
            // The tab is readable unless the AbPersonalDetails right is NoRight.
            get { return ts_Security.GetPermission("AbPersonalDetails") != SQLRight.NoRight; }
        }
        #endregion

        private void tsSaveItem_Click(object sender, EventArgs e)
        {
            Save();
        }


        #region IPersonControl Members


        public System.Drawing.Image Image
        {
            get { return null; }
        }

        #endregion

        private void tsUndoItem_Click(object sender, EventArgs e)
        {
            if (m_person != null)
            {
                // Rejecting changes on the person puts back its details, staff data and bank accounts
                // but does not refresh the controls, so their binding sources re-read them
                // (ResetCurrentItem leaves text boxes as typed under Mono).
                m_person.RejectChanges();
                bsBank.ResetBindings(false);
                bsDetails.ResetBindings(false);
                bsEmployeeData.ResetBindings(false);
            }             
        }

        private void ctrl_PersDetail_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help topic is the control's Name plus .htm, so renaming the control changes the
            // topic that is opened.
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }

    }
}
