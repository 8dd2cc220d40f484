/*
 * Import field BANK_COUNTRY: stores the raw value as CountryCode of the first bank account, with
 * no lookup in the cached country list.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class CountryImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_COUNTRY";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.CountryCode = value;
        }
    }
}
