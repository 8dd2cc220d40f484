/*
 * Export field that formats the cost unit of the contract's first assigned production, as valid on
 * the day VonOrBase gives. It uses the caller's format and culture.
 */
using System.Globalization;
using System.Linq;

using Jalbeno.Contract.Properties;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class ProductionCostUnitField : ContractExportFieldBase
    {
        public override string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            var assignedProductions = data.GetAssignedProductions();

            // Only the first assigned production counts; any others are ignored.
            var firstProduction = assignedProductions.FirstOrDefault();

            if (firstProduction == null)
            {
                return string.Empty;
            }

            // The cost unit is looked up for the contract's VonOrBase day, so the result depends
            // on that date. A production without a cost unit on that day yields an empty string.
            var costUnit = firstProduction.GetCostUnitForDay(data.VonOrBase);
            if (costUnit == null)
            {
                return string.Empty;
            }

            return costUnit.ToString(format, culture);
        }

        public override string ExportFieldId
        {
            get { return "ProductionCostUnit"; }
        }

        public override string DisplayName
        {
            get { return Resources.ProductionCostUnitField_DisplayName; }
        }
    }
}
