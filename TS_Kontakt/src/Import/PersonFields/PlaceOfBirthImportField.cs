/*
 * Import field for the PERSON_PLACEOFBIRTH column; it writes the incoming text to the person's
 * details as Geburtsort.
 */
namespace Jalbeno.Kontakt.Import.PersonFields
{
    using DataClasses.Personal;

    using System.Collections.Generic;

    internal class PlaceOfBirthImportField : ContactDataImportFieldBase
    {
        #region Properties

        public override string ImportFieldId
        {
            get
            {
                return "PERSON_PLACEOFBIRTH";
            }
        }

        #endregion Properties

        #region Methods

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            // Always overwrites, also with empty text, and PersDetails must already exist because
            // it is dereferenced unchecked.
            person.PersDetails.Geburtsort = value;
        }

        #endregion Methods
    }
}
