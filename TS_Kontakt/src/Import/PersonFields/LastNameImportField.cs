/*
 * Import field for the PERSON_NAME column; it writes the incoming text into the person's Nachname.
 */
namespace Jalbeno.Kontakt.Import.PersonFields
{
    using DataClasses.Personal;

    using System.Collections.Generic;

    public class LastNameImportField : ContactDataImportFieldBase
    {
        #region Properties

        public override string ImportFieldId
        {
            get
            {
                return "PERSON_NAME";
            }
        }

        #endregion Properties

        #region Methods

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            // The != test compares ordinally and case-sensitively, so 'Meier' still replaces
            // 'meier', while an equal value leaves the property unassigned.
            if (person.Nachname != value)
            {
                person.Nachname = value;
            }
        }

        #endregion Methods
    }
}
