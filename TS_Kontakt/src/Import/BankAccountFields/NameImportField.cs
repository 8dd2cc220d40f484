/*
 * Import field BANK_NAME: stores the value as BankName of the person's first bank account, which
 * is created by the base class when absent.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class NameImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_NAME";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.BankName = value;
        }
    }
}
