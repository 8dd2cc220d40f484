/*
 * Export field with id ContractTypeId that formats the contract type's VorlagenId with the format
 * string and culture given for the column; the contract type must be set, since it is dereferenced
 * without a check.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class ContractTypeIdField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            return data.ContractType.VorlagenId.ToString(format, culture);
        }

        public string ExportFieldId
        {
            get { return "ContractTypeId"; }
        }

        public string DisplayName
        {
            get { return Properties.Resources.ContractTypeIdField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
