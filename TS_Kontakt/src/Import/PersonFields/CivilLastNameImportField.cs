/*
 * Copies the imported PERSON_CIVILLASTNAME text unchanged into the civil last name held on the
 * person's PersDetails record, without using the dataCache argument.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    public class CivilLastNameImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_CIVILLASTNAME"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            person.PersDetails.CivilLastName = value;
        }
    }
}
