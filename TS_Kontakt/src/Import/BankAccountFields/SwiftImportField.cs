/*
 * Import field BANK_SWIFT: stores the value as SWIFTNumber of the person's first bank account,
 * which is created by the base class when absent.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class SwiftImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_SWIFT";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.SWIFTNumber = value;
        }
    }
}
