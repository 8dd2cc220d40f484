/*
 * Export field that writes the salary level id of the fee or salary period valid on the contract's
 * VonOrBase day, formatted with the caller's format and culture.
 */
using System.Globalization;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class SalaryLevelIdField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // The period is chosen by the VonOrBase date, so a contract whose level changes later
            // exports the level from that date.
            var currentContractRole = data.GetPeriodFeeSalary(data.VonOrBase);

            // Either no period covers that day or the period has no level id; both cases give an
            // empty string.
            if (currentContractRole == null || currentContractRole.SalaryLevelId == null)
            {
                return string.Empty;
            }

            return currentContractRole.SalaryLevelId.Value.ToString(format, culture);
        }

        public string ExportFieldId
        {
            get { return "SalaryLevelId"; }
        }

        public string DisplayName
        {
            get { return Resources.SalaryLevelIdField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
