/*
 * Copies the imported PERSON_CIVILFIRSTNAME text unchanged into the civil first name held on the
 * person's PersDetails record, without using the dataCache argument.
 */
using Jalbeno.DataClasses.Personal;
using System.Collections.Generic;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    public class CivilFirstNameImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_CIVILFIRSTNAME"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            person.PersDetails.CivilFirstName = value;
        }
    }
}
