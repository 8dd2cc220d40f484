/*
 * Converts the imported PERSON_HEALTHINSURANCETYPE text into the HealthInsuranceType enum on
 * PersDetails, defaulting to Invalid whenever the text cannot be interpreted.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    class HealthInsuranceTypeImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_HEALTHINSURANCETYPE"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            person.PersDetails.HealthInsuranceType = ConvertStringToHealtInsuranceType(value);
        }

        public static HealthInsuranceType ConvertStringToHealtInsuranceType(string value)
        {
            if (string.IsNullOrEmpty(value))
                return HealthInsuranceType.Invalid;

            // The German word "privat" is special-cased to Private before the generic conversion
            // runs.
            if ("privat".EqualsIC(value))
                return HealthInsuranceType.Private;

            // Other text goes through the enum's TypeDescriptor converter, which accepts member
            // names. Any exception from the conversion is caught and yields Invalid, so a bad
            // value does not abort the import.
            var converter = TypeDescriptor.GetConverter(typeof(HealthInsuranceType));

            try
            {
                return (HealthInsuranceType)converter.ConvertFromString(value);
            }
            catch
            {
                return HealthInsuranceType.Invalid;
            }
        }
    }
}
