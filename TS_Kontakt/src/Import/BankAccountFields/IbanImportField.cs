/*
 * Import field BANK_IBAN: stores the value as Iban of the person's first bank account, which is
 * created by the base class when absent.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class IbanImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_IBAN";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.Iban = value;
        }
    }
}
