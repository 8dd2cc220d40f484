/*
 * Maps the import column identified as PERSON_TITLE onto a person by copying the raw text into
 * Titel, with no trimming or validation.
 */
using Jalbeno.DataClasses.Personal;
using System.Collections.Generic;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    public class AcademicTitleImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_TITLE"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            person.Titel = value;
        }
    }
}
