/*
 * Copies the PERSON_DAYOFBIRTH text as it stands into GeburtsdatumString on PersDetails; this
 * field does no date parsing of its own.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    class DayOfBirthImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_DAYOFBIRTH"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            person.PersDetails.GeburtsdatumString = value;
        }
    }
}
