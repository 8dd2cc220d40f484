/*
 * Boolean export field that is true exactly when the contract's Von value is set, so it reports
 * whether a start date exists.
 */
using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class HasStartField : BooleanExportField<ts_DataPersContract>
    {
        public HasStartField()
            : base(contract => contract.Von.HasValue)
        {
        }

        public override string ExportFieldId
        {
            get { return "hasstart"; }
        }

        public override string DisplayName
        {
            get { return Resources.HasStartField_DisplayName; }
        }
    }
}
