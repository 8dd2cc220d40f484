/*
 * Export field that exports the raw integer Geschlechtid from the DataAnrede of the contract's
 * person, not a text.
 */
using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class GenderField : DynamicExportField<ts_DataPersContract, int>
    {
        public GenderField()
            : base(contract => contract.Person.DataAnrede.Geschlechtid)
        {
        }

        public override string ExportFieldId
        {
            get { return "gender"; }
        }

        public override string DisplayName
        {
            get { return Resources.GenderField_DisplayName; }
        }
    }
}
