/*
 * Import field BANK_ZIP: stores the value as PostalCode of the person's first bank account, which
 * is created by the base class when absent.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class PostalCodeImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_ZIP";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.PostalCode = value;
        }
    }
}
