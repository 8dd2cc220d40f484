/*
 * Import field BANK_ACCOUNTNUMBER: writes the value to AccountNumber of the person's first bank
 * account, which is created if missing, and overwrites earlier content.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class AccountNumberImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_ACCOUNTNUMBER";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.AccountNumber = value;
        }
    }
}
