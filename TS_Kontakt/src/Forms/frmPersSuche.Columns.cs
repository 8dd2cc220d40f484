/*
 * Builds the column set of the person search grid `dg`, in the order the columns are added. Plain
 * `GridColumn`s bind to a row property by name. Each `UnboundGridColumn` computes its value with a
 * lambda that casts the row object to `ts_DataPersonal`, so every grid row must be of that type.
 * Communication-type columns are made at run time, one per entry in the basic-data cache. Lookup
 * columns for contact category and cost center take their choice lists from the same cache, read
 * once while the columns are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms
{
    public partial class frmPersSuche : ViewBase
    {
        /// <summary>
        /// Only adds to `dg.Columns`; it removes nothing that is already there. Every unbound
        /// getter below casts its argument straight to `ts_DataPersonal`, so a row of any other
        /// type raises an `InvalidCastException` when the cell is evaluated.
        /// </summary>
        private void InitColumns()
        {
            // Filtering is switched on for the whole grid before any column is added, so the
            // setting covers the full column set built below.
            dg.AllowFiltering = true;
            // Link column, 50 wide, that calls `OpenPersonDetails` when clicked. Every cell shows
            // the same fixed text `frmPersSuche_SR.Column_OpenDetails_Value` rather than a
            // property of the person.
            dg.Columns.Add(new LinkGridColumn("open", frmPersSuche_SR.Column_OpenDetails_Caption, typeof(string), 50, OpenPersonDetails, frmPersSuche_SR.Column_OpenDetails_Value));
            // Lookup bound to the `ContactCategory` property. `AllowNull = false` means the cell
            // cannot be cleared to no category. The drop-down shows only the `Name` field, 100
            // wide. Its data source is taken from `BasicCache` once, here, so categories added to
            // the cache later do not appear in this grid.
            dg.Columns.Add(new LookupGridColumn("ContactCategory", frmPersSuche_SR.Column_ContactCategory_Caption, typeof(ts_DataContactCategory), 100, new GridColumnLookupConfiguration { AllowNull = false, AutoComplete = true, ColumnNames = "Name", ColumnWidths = "100", DataSource = ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.ContactCategory), }));
            // Function and company salutation are hidden and read-only; a user can show them but
            // not edit them in this grid.
            dg.Columns.Add(new GridColumn("PFunktion", Resources.Column_Function_Caption, typeof(string), 50) { AllowEditing = false, Visible = false });
            dg.Columns.Add(new GridColumn("AnredeFirma", frmPersSuche_SR.Column_Salutation_Caption, typeof(string), 50) { AllowEditing = false, Visible = false });
            // Last name, first name and search name bind directly to properties of the same names
            // and stay editable; only the search name starts hidden.
            dg.Columns.Add(new GridColumn("Nachname", frmPersSuche_SR.Column_LastName_Caption, typeof(string), 190));
            dg.Columns.Add(new GridColumn("Vorname", frmPersSuche_SR.Column_FirstName_Caption, typeof(string), 190));
            dg.Columns.Add(new GridColumn("Suchname", frmPersSuche_SR.Column_SearchName_Caption, typeof(string), 190) { Visible = false });
            // The primary company name is bound but read-only, so it can be displayed and filtered
            // yet not changed from the search grid.
            dg.Columns.Add(new GridColumn("PrimärerFirmenname", frmPersSuche_SR.Column_PrimaryComany_Caption, typeof(string), 190) { AllowEditing = false });
            // Getter-only unbound column: the setter argument is `null` and `AllowEditing` is
            // false, so it has no write path.
            dg.Columns.Add(new UnboundGridColumn("PrimaryCompanyNote", Resources.frmPersSuche_Column_PrimaryCompanyNote_Caption, typeof(string), o =>
            {
                var ret = (ts_DataPersonal)o;
                // With no primary company relation this returns an empty string, not null, unlike
                // the `PersDetails` columns further down, which return null when the data is
                // missing.
                return ret.PrimaryCompanyRelation != null ? ret.PrimaryCompanyRelation.Funktion : string.Empty;
            }, null) { AllowEditing = false });
            // Country is hidden by default while ZIP code, city and street stay visible.
            dg.Columns.Add(new GridColumn("Land", frmPersSuche_SR.Column_Country_Caption, typeof(string), 50) { Visible = false });
            // ZIP code, city and street are bound by property name with fixed widths of 40, 100
            // and 150.
            dg.Columns.Add(new GridColumn("PLZ", frmPersSuche_SR.Column_ZipCode_Caption, typeof(string), 40));
            dg.Columns.Add(new GridColumn("Ort", frmPersSuche_SR.Column_City_Caption, typeof(string), 100));
            dg.Columns.Add(new GridColumn("Str", frmPersSuche_SR.Column_Street_Caption, typeof(string), 150));

            //Kommunikationarten
            foreach (ts_DataKomTyp comType in ts_evt.BasicCache.GetData_C<ts_DataKomTyp_C>(ts_BasicData.KommunikationArten))
            {
                //Fix nötig, da sonst die Variable comType sich ändert und im unbound-Evaluate falsch ist
                ts_DataKomTyp komType = comType;

                // The column name is "comType" followed by the type's `PersKTypID`, e.g. ID 7
                // gives "comType7", so names stay unique as long as the cached IDs are unique. The
                // number of these columns depends on the cache contents at build time. Both
                // reading and writing go through `GetKomValue` and `SetKomValue`, making these the
                // only editable unbound columns here.
                dg.Columns.Add(new UnboundGridColumn("comType" + comType.PersKTypID, comType.Name, typeof(string),
                 n => GetKomValue((ts_DataPersonal)n, komType),
                 (n, v) => SetKomValue((ts_DataPersonal)n, komType, v)));
            }

            // Start of the hidden `pd.*` columns. Each reads `PersDetails` from the row, returns
            // null when the person has no detail record, and passes a null setter, so all of them
            // are display-only.
            dg.Columns.Add(new UnboundGridColumn("pd.CivilFirstName", Resources.frmPersSuche_ColumnCaption_CivilFirstName, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.CivilFirstName : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.CivilLastName", Resources.frmPersSuche_ColumnCaption_CivilLastName, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.CivilLastName : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.MiddleNames", Resources.frmPersSuche_ColumnCaption_MiddleNames, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.MiddleNames : null;
            }, null) { Visible = false });
            // Same null rule as the other `pd` columns, written as an explicit branch that yields
            // a `DateTime?`. Format "d" shows the date in the culture's short date pattern.
            dg.Columns.Add(new UnboundGridColumn("pd.Birthday", Resources.frmPersSuche_ColumnCaption_Birthday, typeof(DateTime?), o =>
            {
                DateTime? ret;
                ts_DataPersDetail pd = ((ts_DataPersonal)o).PersDetails;
                if (pd == null)
                    ret = null;
                else
                    ret = pd.Geburtsdatum;

                return ret;
            }, null) { Visible = false, Format = "d" });
            dg.Columns.Add(new UnboundGridColumn("pd.Birthplace", Resources.frmPersSuche_ColumnCaption_Birthplace, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.Geburtsort : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.Nationality", frmPersSuche_SR.Column_Nationality_Caption, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.Nationalitaet : null;
            }, null) { Visible = false });
            // The family status is turned into a string with `ConvertToString` on the stored id,
            // so the cell shows the id value, not a looked-up name.
            dg.Columns.Add(new UnboundGridColumn("pd.FamilyStatusId", Resources.frmPersSuche_ColumnCaption_FamilyStatus, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.FamilyStatusId.ConvertToString() : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.PassNo", Resources.frmPersSuche_ColumnCaption_PassNo, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.PassNr : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.PassCity", Resources.frmPersSuche_ColumnCaption_PassCity, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.PassCity : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.PassOffice", Resources.frmPersSuche_ColumnCaption_PassOffice, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.PassAmt : null;
            }, null) { Visible = false });
            // Passport and identity-card dates are typed `DateTime?` with format "d", like the
            // birthday, so they display as short dates.
            dg.Columns.Add(new UnboundGridColumn("pd.PassDateOfIssue", Resources.frmPersSuche_ColumnCaption_PassDateOfIssue, typeof(DateTime?), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.PassDateOfIssue : null;
            }, null) { Visible = false, Format = "d" });
            dg.Columns.Add(new UnboundGridColumn("pd.PassExpirationDate", Resources.frmPersSuche_ColumnCaption_PassExpirationDate, typeof(DateTime?), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.PassExpirationDate : null;
            }, null) { Visible = false, Format = "d" });
            dg.Columns.Add(new UnboundGridColumn("pd.IdentityCardNo", Resources.frmPersSuche_ColumnCaption_IdentityCardNo, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.IdentityCardNo : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.IdentityCardIssuedIn", Resources.frmPersSuche_ColumnCaption_IdentityCardIssuedIn, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.IdentityCardIssuedIn : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.IdentityCardIssuedOn", Resources.frmPersSuche_ColumnCaption_IdentityCardIssuedOn, typeof(DateTime?), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.IdentityCardIssuedOn : null;
            }, null) { Visible = false, Format = "d" });
            dg.Columns.Add(new UnboundGridColumn("pd.IdentityCardValidTo", Resources.frmPersSuche_ColumnCaption_IdentityCardValidTo, typeof(DateTime?), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.IdentityCardValidTo : null;
            }, null) { Visible = false, Format = "d" });
            dg.Columns.Add(new UnboundGridColumn("pd.SocialSecurityNo", Resources.frmPersSuche_ColumnCaption_SocialSecurityNo, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.VersNr : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.TaxOffice", Resources.frmPersSuche_ColumnCaption_TaxOffice, typeof(ts_DataPersonal), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.TaxOffice : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.TaxNumber", Resources.frmPersSuche_ColumnCaption_TaxNumber, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.SteuerNr : null;
            }, null) { Visible = false });
            // Stage supply, health insurance and VAT columns repeat the `PersDetails` null check,
            // so a person without details shows empty cells rather than failing.
            dg.Columns.Add(new UnboundGridColumn("pd.StageSupplyNo", Resources.frmPersSuche_InitColumns_StageSupplyNo, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.StageSupplyNo : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.HealthInsurance", Resources.frmPersSuche_ColumnCaption_HealthInsurance, typeof(ts_DataPersonal), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.HealthInsurance : null;
            }, null) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.HealthInsuranceNo", Resources.frmPersSuche_ColumnCaption_HealthInsuranceNo, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.HealthInsuranceNo : null;
            }, null) { Visible = false });
            // Unlike the neighbouring health insurance columns, this one is bound directly to the
            // row's `HealthInsuranceType` property and displays values of the
            // `HealthInsuranceType` enum, 100 wide, hidden by default.
            dg.Columns.Add(new EnumGridColumn<HealthInsuranceType>("HealthInsuranceType", Resources.frmPersSuche_CIolumns_Assured_Caption, 100) { Visible = false });
            dg.Columns.Add(new UnboundGridColumn("pd.UstID", Resources.frmPersSuche_ColumnCaption_UstId, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersDetails;
                return ret != null ? ret.UstID : null;
            }, null) { Visible = false });
            // Bank columns show data from the first account in `BankAccounts` only. A person with
            // two accounts shows only the one at index 0. A null or empty list yields null, and
            // the `Any` check runs before `FirstOrDefault`, so the property is never read from a
            // missing first element.
            dg.Columns.Add(new UnboundGridColumn("Bank.Name", Resources.frmPersSuche_ColumnCaption_Bank, typeof(string), o =>
            {
                IList<ts_DataBankAccount> ret = ((ts_DataPersonal)o).BankAccounts;
                return ret == null || !ret.Any() ? null : ret.FirstOrDefault().BankName;
            }, null) { Visible = false });
            // Same first-account rule as the bank name column, here for the account holder.
            dg.Columns.Add(new UnboundGridColumn("Bank.AccountHolder", Resources.frmPersSuche_ColumnCaption_AccountHolder, typeof(string), o =>
            {
                IList<ts_DataBankAccount> ret = ((ts_DataPersonal)o).BankAccounts;
                return ret == null || !ret.Any() ? null : ret.FirstOrDefault().AccountHolder;
            }, null) { Visible = false });
            // Account number follows the same first-account rule, so the number always belongs to
            // the same account as the bank name beside it.
            dg.Columns.Add(new UnboundGridColumn("Bank.AccountNumber", Resources.frmPersSuche_ColumnCaption_AccountNumber, typeof(string), o =>
            {
                IList<ts_DataBankAccount> ret = ((ts_DataPersonal)o).BankAccounts;
                return ret == null || !ret.Any() ? null : ret.FirstOrDefault().AccountNumber;
            }, null) { Visible = false });
            // Bank code follows the same pattern; with no accounts it is null, never an empty
            // string.
            dg.Columns.Add(new UnboundGridColumn("Bank.BankCode", Resources.frmPersSuche_ColumnCaption_BankCode, typeof(string), o =>
            {
                IList<ts_DataBankAccount> ret = ((ts_DataPersonal)o).BankAccounts;
                return ret == null || !ret.Any() ? null : ret.FirstOrDefault().BankCode;
            }, null) { Visible = false });
            // SWIFT comes from `SWIFTNumber` of the first account, with the same null handling.
            dg.Columns.Add(new UnboundGridColumn("Bank.SWIFT", Resources.frmPersSuche_ColumnCaption_SWIFT, typeof(string), o =>
            {
                IList<ts_DataBankAccount> ret = ((ts_DataPersonal)o).BankAccounts;
                return ret == null || !ret.Any() ? null : ret.FirstOrDefault().SWIFTNumber;
            }, null) { Visible = false });
            // This cell reads the first account's `Iban` property, with the same null handling as
            // the other bank columns.
            dg.Columns.Add(new UnboundGridColumn("Bank.BIC", Resources.frmPersSuche_ColumnCaption_BIC, typeof(string), o =>
            {
                IList<ts_DataBankAccount> ret = ((ts_DataPersonal)o).BankAccounts;
                return ret == null || !ret.Any() ? null : ret.FirstOrDefault().Iban;
            }, null) { Visible = false });
            // The personnel number is bound by name, 200 wide, hidden, and remains editable,
            // unlike the derived columns around it.
            dg.Columns.Add(new GridColumn("PersonnelNo", Resources.frmPersSuche_ColumnCaption_PersonnelNo, typeof(string), 200) { Visible = false });
            // Read from `PersEmployee` instead of `PersDetails`, so it is null when the person has
            // no employee record, even if detail data exists.
            dg.Columns.Add(new UnboundGridColumn("pe.ManagementDomainNo", Resources.frmPersSuche_ColumnCaption_ManagementDomain, typeof(string), o =>
            {
                var ret = ((ts_DataPersonal)o).PersEmployee;
                return ret != null ? ret.ManagementDomainNo : null;
            }, null) { Visible = false });

            //Kostenstelle
            dg.Columns.Add(new LookupGridColumn("DefaultCostCenter", frmPersSuche_SR.Column_CostCenter_Caption, typeof(ts_DataCostCenter), 150, new GridColumnLookupConfiguration { AllowNull = false, AutoComplete = true, ColumnNames = "Name,Number", ColumnWidths = "150,50", DataSource = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenterId), }) { Visible = false });
            // Runs last, once the column list is complete, including the cost center lookup just
            // above that is hidden by default.
            dg.AddDefaultHeaderContextMenu();
        }
    }
}
