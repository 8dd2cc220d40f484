/*
 * Links a person to a health-insurance contact by the imported PERSON_HEALTHINSURANCE number.
 * Active persons whose address type is HealthInsuranceContact are loaded once and indexed by
 * PersonnelNo. The index is stored in the caller-supplied dataCache under a fixed key, so later
 * calls given the same dictionary reuse it instead of querying the connection again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    class HealthInsuranceImportField : ContactDataImportFieldBase
    {
        private const string HealtInsuranceCacheKey = "__IMPORT_HEALTINSURANCE__";

        public override string ImportFieldId
        {
            get { return "PERSON_HEALTHINSURANCE"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            // Empty input clears any existing health-insurance link rather than leaving the old
            // one in place.
            if (string.IsNullOrEmpty(value))
            {
                person.PersDetails.HealthInsurance = null;
                return;
            }

            // Numbers are normalised to start with KK before lookup, e.g. "1234" becomes "KK1234",
            // while "KK1234" is kept as it is.
            if (!value.StartsWith("KK"))
                value = "KK" + value;

            var healthInsuranceLookup = GetHealthInsuranceLookup(dataCache);
            var healthInsurance = healthInsuranceLookup.GetOrDefault(value);

            person.PersDetails.HealthInsurance = healthInsurance;
        }

        private static IDictionary<string, ts_DataPersonal> GetHealthInsuranceLookup(IDictionary<string, object> dataCache)
        {
            object healtInsurances;

            if (dataCache.TryGetValue(HealtInsuranceCacheKey, out healtInsurances))
                return (IDictionary<string, ts_DataPersonal>)healtInsurances;

            var healthInsurances = LoadHealthInsurances();

            // Persons without a PersonnelNo are dropped, because ToDictionary throws on a null
            // key; two contacts sharing a PersonnelNo would make it throw ArgumentException.
            var lookup = healthInsurances
                .Where(p => !string.IsNullOrEmpty(p.PersonnelNo))
                .ToDictionary(p => p.PersonnelNo);

            dataCache[HealtInsuranceCacheKey] = lookup;

            return lookup;
        }

        private static IEnumerable<ts_DataPersonal> LoadHealthInsurances()
        {
            var filter = new PersonFilter()
            {
                ActiveInactiveFilter = FilterActiveInactivePersons.ActiveOnly,
                Adressart = ts_DataContactCategory.ts_Adressart.HealthInsuranceContact,
            };

            var healthInsurances = new ts_DataPersonal_C(ts_evt.aktConnection, filter);
            return healthInsurances;
        }
    }
}
