using Jalbeno.DataClasses.Budget;

namespace Jalbeno.Core.FieldConverter.Converter.ByType.Types
{
    /// <summary>The fields of a cost centre under "CostCenter.": its number and description.</summary>
    public class CostCenterConverter : NumberDescriptionConverter<ts_DataCostCenter>
    {
        public CostCenterConverter(ts_DataCostCenter data) : base(data, "CostCenter.", d => d.Number, d => d.Description)
        {
        }
    }
}
