/*
 * Import field for the PERSON_NOTES column; unlike the sibling fields it does not assign a
 * property but hands the value to AddWithSpace on the person's details memo.
 */
namespace Jalbeno.Kontakt.Import.PersonFields
{
    using DataClasses.Personal;

    using System.Collections.Generic;

    using Jalbeno.Framework.Extensions;

    internal class NotesImportField : ContactDataImportFieldBase
    {
        #region Properties

        public override string ImportFieldId
        {
            get
            {
                return "PERSON_NOTES";
            }
        }

        #endregion Properties

        #region Methods

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            // PersDetails is dereferenced without a check and must exist on the person.
            person.PersDetails.Memo.AddWithSpace(value);
        }

        #endregion Methods
    }
}
