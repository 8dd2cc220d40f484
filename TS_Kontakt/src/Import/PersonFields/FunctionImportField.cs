/*
 * Copies the imported PERSON_FUNCTION text unchanged into the person's PFunktion field, without
 * using the dataCache argument.
 */
using Jalbeno.DataClasses.Personal;
using System.Collections.Generic;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    public class FunctionImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_FUNCTION"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            person.PFunktion = value;
        }
    }
}
