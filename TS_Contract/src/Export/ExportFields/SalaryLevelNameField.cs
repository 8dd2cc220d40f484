/*
 * Export field that writes the SalaryLevelName of the fee or salary period valid on the contract's
 * VonOrBase day. It uses the same period lookup as the salary level id field.
 */
using System.Globalization;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class SalaryLevelNameField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            var currentContractRole = data.GetPeriodFeeSalary(data.VonOrBase);

            // A missing period or a period without a SalaryLevel object yields an empty string.
            // The format and culture arguments are never applied.
            if (currentContractRole == null || currentContractRole.SalaryLevel == null)
            {
                return string.Empty;
            }

            return currentContractRole.SalaryLevel.SalaryLevelName;
        }

        public string ExportFieldId
        {
            get { return "SalaryLevelName"; }
        }

        public string DisplayName
        {
            get { return Resources.SalaryLevelNameField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
