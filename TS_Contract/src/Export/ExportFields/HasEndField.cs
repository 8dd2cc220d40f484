/*
 * Boolean export field that is true exactly when the contract's Bis value is set, that is, when an
 * end date exists.
 */
using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class HasEndField : BooleanExportField<ts_DataPersContract>
    {
        public HasEndField()
            : base(contract => contract.Bis.HasValue)
        {
        }

        public override string ExportFieldId
        {
            get { return "hasend"; }
        }

        public override string DisplayName
        {
            get { return Resources.HasEndField_DisplayName; }
        }
    }
}
