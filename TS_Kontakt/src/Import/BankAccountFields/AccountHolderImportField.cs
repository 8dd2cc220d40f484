/*
 * Import field BANK_ACCOUNTHOLDER: writes the value to AccountHolder of the person's first bank
 * account, which is created if missing, and overwrites earlier content.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class AccountHolderImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_ACCOUNTHOLDER";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.AccountHolder = value;
        }
    }
}
