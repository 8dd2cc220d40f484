using Jalbeno.DataClasses;

namespace Jalbeno.Core.FieldConverter.Converter.ByType.Types
{
    /// <summary>The fields of a cost unit under "CostUnit.": its number and description.</summary>
    public class CostUnitConverter : NumberDescriptionConverter<ts_DataCostUnit>
    {
        public CostUnitConverter(ts_DataCostUnit data) : base(data, "CostUnit.", d => d.Number, d => d.Description)
        {
        }
    }
}
