/*
 * Import field for the PERSON_MANAGEMENTDOMAIN column; it copies the incoming text into the
 * management domain number of the person's employee record.
 */
namespace Jalbeno.Kontakt.Import.PersonFields
{
    using DataClasses.Personal;

    using System.Collections.Generic;

    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework.Extensions;

/// <summary>
    /// Zuständiger Fachinnendienst (Import)
    /// </summary>
    internal class ManagementDomainImportField : ContactDataImportFieldBase
    {
        #region Properties

        public override string ImportFieldId
        {
            get
            {
                return "PERSON_MANAGEMENTDOMAIN";
            }
        }

        #endregion Properties

        #region Methods

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            // Assigns without comparing or checking for null or empty text, and dereferences
            // PersEmployee, so that object must already exist on the person.
            person.PersEmployee.ManagementDomainNo = value;
        }

        #endregion Methods
    }
}
