/*
 * Import field BANK_CODE: stores the value as BankCode of the person's first bank account, which
 * is created by the base class when absent.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class BankCodeImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_CODE";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.BankCode = value;
        }
    }
}
