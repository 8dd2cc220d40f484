/*
 * Copies the imported PERSON_HEALTHINSURANCENO text unchanged into HealthInsuranceNo on
 * PersDetails, separately from the insurer link that the PERSON_HEALTHINSURANCE field sets.
 */
using Jalbeno.DataClasses.Personal;
using System.Collections.Generic;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    class HealthInsuranceNoImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_HEALTHINSURANCENO"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            person.PersDetails.HealthInsuranceNo = value;
        }
    }
}
