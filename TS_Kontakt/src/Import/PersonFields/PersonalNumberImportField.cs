/*
 * Import field for the PERSON_PERSONALNUMBER column that can also act as an identity field:
 * SetValue writes PersonnelNo and Matches compares against that same property, so an import can
 * use the personnel number to recognise an existing person.
 */
namespace Jalbeno.Kontakt.Import.PersonFields
{
    using DataClasses.Personal;

    using System.Collections.Generic;

    using Jalbeno.Framework.Extensions;

    /// <summary>
    /// Import-Field for 'PersonalNumber' with identity option
    /// </summary>
    internal class PersonalNumberImportField : ContactDataImportFieldBase, IIdentityField<ts_DataPersonal>
    {
        #region Properties

        public override string ImportFieldId
        {
            get
            {
                return "PERSON_PERSONALNUMBER";
            }
        }

        #endregion Properties

        #region IIdentityField<ts_DataPersonal> Members

        public string FieldId
        {
            get
            {
                // Returns the import id, so identity matching and value mapping share one key.
                return ImportFieldId;
            }
        }

        public bool IsIdentity { get; set; }

        public bool Matches(ts_DataPersonal data, string value)
        {
            // Delegates the comparison to EqualsIC on the stored personnel number.
            return data.PersonnelNo.EqualsIC(value);
        }
        #endregion IIdentityField<ts_DataPersonal> Members

        #region Methods

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            person.PersonnelNo = value;
        }
        #endregion Methods
    }
}
