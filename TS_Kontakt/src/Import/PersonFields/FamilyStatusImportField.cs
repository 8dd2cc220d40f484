/*
 * Translates a German family-status word from the import into the FamilyStatusId enum on the
 * person's PersDetails. ConvertStringToStatus is public and static, so the mapping can be called
 * without an instance.
 */
using Jalbeno.DataClasses.Personal;
using System.Collections.Generic;
using System.Globalization;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    class FamilyStatusImportField : ContactDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get { return "PERSON_FAMILYSTATUS"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            var status = ConvertStringToStatus(value);
            person.PersDetails.FamilyStatusId = status;
        }

        public static ts_DataPersDetail.eFamilyStatusId ConvertStringToStatus(string value)
        {
            // Null or empty input yields undefined before it reaches ToLower, which would throw on
            // null.
            if (string.IsNullOrEmpty(value))
                return ts_DataPersDetail.eFamilyStatusId.undefined;

            // Lower-casing with the current UI culture lets differently cased input match, e.g.
            // "Ledig" becomes "ledig" and maps to single; any word not listed falls through to
            // undefined.
            switch (value.ToLower(CultureInfo.CurrentUICulture))
            {
                case "verwitwet":
                    return ts_DataPersDetail.eFamilyStatusId.widowed;
                case "geschieden":
                    return ts_DataPersDetail.eFamilyStatusId.divorced;
                case "ledig":
                    return ts_DataPersDetail.eFamilyStatusId.single;
                case "verheiratet":
                    return ts_DataPersDetail.eFamilyStatusId.married;
                default:
                    return ts_DataPersDetail.eFamilyStatusId.undefined;
            }
        }
    }
}
