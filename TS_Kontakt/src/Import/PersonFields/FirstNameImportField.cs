/*
 * Writes the imported PERSON_FIRSTNAME text into Vorname.
 */
using Jalbeno.DataClasses.Personal;
using System.Collections.Generic;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    public class FirstNameImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_FIRSTNAME"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            // The setter runs only when the value differs, so importing the same first name again
            // leaves Vorname untouched.
            if (person.Vorname != value)
            {
                person.Vorname = value;
            }
        }
    }
}
