/*
 * Writes an imported value to the person's communication entry of the type a subclass picks. An
 * entry of that type is created if none exists, and an existing one is overwritten.
 */
using System.Collections.Generic;
using System.Linq;

using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.CommunicationFields
{
    internal abstract class CommunicationDataImportFieldBase : ContactDataImportFieldBase
    {
        protected abstract ts_DataKomTyp GetCommunicationType();
        
        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            var comType = GetCommunicationType();
            // If the type is missing from the cache, the value is dropped silently and the person
            // is left unchanged.
            if (comType == null)
            {
                return;
            }
            
            // Matching on PersKTypID means an entry of this type is reused. A second column mapped
            // to the same type overwrites the first value instead of adding another entry.
            var com = person.ComEntries.FirstOrDefault(p => p.PersKTypID == comType.PersKTypID);
            if (com == null)
            {
                com = new ts_DataKom_C(ts_evt.aktConnection, -99).GetNew();
                com.Sort = 0;
                com.PersKTyp = comType;
                com.PersNr = person.PersNr;
                person.ComEntries.Add(com);
            }

            com.Eintrag = value;
        }
    }
}
