/*
 * Export field that passes the whole ts_DataPersonal object of the contract's person to the
 * dynamic base field. The text comes from how the base renders that object.
 */
using Jalbeno.Contract.Properties;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Core.Export;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class PersonsNameField : DynamicExportField<ts_DataPersContract, ts_DataPersonal>
    {
        public PersonsNameField()
            : base(contract => contract.Person)
        {
        }

        public override string ExportFieldId
        {
            get { return "personsname"; }
        }

        public override string DisplayName
        {
            get { return Resources.PersonsNameField_DisplayName; }
        }
    }
}
