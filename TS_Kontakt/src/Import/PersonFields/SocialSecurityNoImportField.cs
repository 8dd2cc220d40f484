/*
 * Import field for the PERSON_SOCIALSECURITYNO column; it stores the incoming text in the person's
 * details as VersNr.
 */
namespace Jalbeno.Kontakt.Import.PersonFields
{
    using DataClasses.Personal;

    using System.Collections.Generic;

    internal class SocialSecurityNoImportField : ContactDataImportFieldBase
    {
        #region Properties

        public override string ImportFieldId
        {
            get
            {
                return "PERSON_SOCIALSECURITYNO";
            }
        }

        #endregion Properties

        #region Methods

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            // Assigns without any format check and replaces a previous number, and PersDetails
            // must be non-null.
            person.PersDetails.VersNr = value;
        }

        #endregion Methods
    }
}
