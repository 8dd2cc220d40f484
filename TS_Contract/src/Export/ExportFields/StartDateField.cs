/*
 * Export field that hands the contract's nullable Von value to the nullable-date base field, so a
 * missing start date is allowed.
 */
using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class StartDateField : NullableDateTimeExportField<ts_DataPersContract>
    {
        public StartDateField()
            : base(contract => contract.Von)
        {
        }

        public override string ExportFieldId
        {
            get { return "startdate"; }
        }

        public override string DisplayName
        {
            get { return Resources.StartDateField_DisplayName; }
        }
    }
}
