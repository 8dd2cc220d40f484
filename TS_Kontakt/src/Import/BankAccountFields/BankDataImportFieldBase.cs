/*
 * Sends an imported value to the person's first bank account and creates one if the list is empty.
 * Subclasses then set a single property through the protected SetValue overload.
 */
using System.Collections.Generic;
using System.Linq;

using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.BankAccountFields
{
    public abstract class BankDataImportFieldBase : ContactDataImportFieldBase
    {
        protected abstract void SetValue(ts_DataBankAccount bankAccount, string value);
        
        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            var bankAccount = person.BankAccounts.FirstOrDefault();
            // Only the first account is ever filled. Appending the new account with Sort 0 lets
            // later bank fields for this person find and complete it.
            if (bankAccount == null)
            {
                bankAccount = new ts_DataBankAccount_C(ts_evt.aktConnection, -1)
                    .GetNew();

                bankAccount.Sort = 0;
                person.BankAccounts.Add(bankAccount);
            }

            SetValue(bankAccount, value);
        }
    }
}
