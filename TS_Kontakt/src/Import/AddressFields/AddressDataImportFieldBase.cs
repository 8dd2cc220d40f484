/*
 * Sends an imported value to the person's first address and creates that address if the person has
 * none. Each subclass then writes its own property through the protected SetValue overload.
 */
using System.Collections.Generic;
using System.Linq;

using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.AddressFields
{
    internal abstract class AddressDataImportFieldBase : ContactDataImportFieldBase
    {
        protected abstract void SetValue(ts_DataAddress address, string value);

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            var address = person.Adressen.FirstOrDefault();
            // The new address gets Sort 0, the person's PersNr and is appended, so later address
            // fields for the same person reach this same record through FirstOrDefault.
            if (address == null)
            {
                address = new ts_DataAddress_C(ts_evt.aktConnection, -1)
                    .GetNew();

                address.Sort = 0;
                address.PersNr = person.PersNr;
                person.Adressen.Add(address);
            }

            SetValue(address, value);
        }
    }
}
