/*
 * Import field for the PERSON_NATIONALITY column; it stores the incoming text in the person's
 * details as Nationalitaet.
 */
namespace Jalbeno.Kontakt.Import.PersonFields
{
    using DataClasses.Personal;

    using System.Collections.Generic;

    internal class NationalityImportField : ContactDataImportFieldBase
    {
        #region Properties

        public override string ImportFieldId
        {
            get
            {
                return "PERSON_NATIONALITY";
            }
        }
        #endregion Properties

        #region Methods

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            // Overwrites any earlier value, even with empty text, and dereferences PersDetails
            // unchecked, so it must be present.
            person.PersDetails.Nationalitaet = value;
        }
        #endregion Methods
    }
}
