/*
 * Import field BANK_CITY: stores the value as City of the person's first bank account, which is
 * created by the base class when absent.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class CityImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_CITY";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.City = value;
        }
    }
}
