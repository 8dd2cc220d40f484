/*
 * Export field that hands the contract's nullable Bis value to the nullable-date base field, so
 * the end date can be missing.
 */
using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class EndDateField : NullableDateTimeExportField<ts_DataPersContract>
    {
        public EndDateField()
            : base(contract => contract.Bis)
        {
        }

        public override string ExportFieldId
        {
            get { return "enddate"; }
        }

        public override string DisplayName
        {
            get { return Resources.EndDateField_DisplayName; }
        }
    }
}
