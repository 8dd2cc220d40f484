/*
 * Import field BANK_NOTES: stores the value as Note of the person's first bank account, which is
 * created by the base class when absent.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    internal class NotesImportField : BankDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "BANK_NOTES";
            }
        }

        protected override void SetValue(ts_DataBankAccount bankAccount, string value)
        {
            bankAccount.Note = value;
        }
    }
}
