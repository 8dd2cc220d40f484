/*
 * Export field that returns the Description of the cost unit for the contract's first assigned
 * production on its VonOrBase day. It returns an empty string when either of these is missing.
 */
using System.Globalization;
using System.Linq;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class ProductionCostUnitNameField : IExportField<ts_DataPersContract>
    {
        public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
        {
            // This is the same lookup chain as the cost unit and cost unit number fields, so all
            // three refer to the same cost unit.
            var assignedProductions = data.GetAssignedProductions();

            var firstProduction = assignedProductions.FirstOrDefault();

            if (firstProduction == null)
            {
                return string.Empty;
            }

            // The cost unit valid on VonOrBase is used, not the one valid on today's date.
            var costUnit = firstProduction.GetCostUnitForDay(data.VonOrBase);
            if (costUnit == null)
            {
                return string.Empty;
            }

            // The description is returned as stored, and the format and culture arguments are not
            // applied.
            return costUnit.Description;
        }

        public string ExportFieldId
        {
            get { return "ProductionCostUnitName"; }
        }

        public string DisplayName
        {
            get { return Resources.ProductionCostUnitNameField_DisplayName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
