/*
 * Export field with id BankAccountBankCode that outputs the bank code of the contract person's
 * first bank account, ignoring format and culture. A null account list and an empty one both give
 * an empty string. Only the first account is read, even when the person has several, so the other
 * bank fields describe the same account.
 */
using System.Globalization;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class BankAccountBankCodeField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            if (data.Person.BankAccounts == null)
            {
                return string.Empty;
            }
            var bk = data.Person.BankAccounts.FirstOrDefault(); // first bank account
            if (bk == null)
            {
                return string.Empty;
            }
            return bk.BankCode;
        }

        public string ExportFieldId
        {
            get { return "BankAccountBankCode"; }
        }
        public string DisplayName
        {
            get { return Properties.Resources.BankAccountBankCodeField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }

    }
}
