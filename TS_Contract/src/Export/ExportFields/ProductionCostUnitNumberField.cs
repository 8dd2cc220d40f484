/*
 * Export field that returns the Number of the cost unit for the contract's first assigned
 * production on its VonOrBase day. It returns an empty string when there is no production or no
 * cost unit.
 */
using System.Globalization;
using System.Linq;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class ProductionCostUnitNumberField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // The lookup chain matches the name field, so the number and name written for a
            // contract belong to one cost unit.
            var assignedProductions = data.GetAssignedProductions();

            var firstProduction = assignedProductions.FirstOrDefault();

            if (firstProduction == null)
            {
                return string.Empty;
            }

            // If the first production has no cost unit on that day, the later productions are not
            // tried.
            var costUnit = firstProduction.GetCostUnitForDay(data.VonOrBase);
            if (costUnit == null)
            {
                return string.Empty;
            }

            // The number is returned unformatted, and the format and culture arguments are
            // ignored.
            return costUnit.Number;
        }

        public string ExportFieldId
        {
            get { return "ProductionCostUnitNumber"; }
        }

        public string DisplayName
        {
            get { return Resources.ProductionCostUnitNumberField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
