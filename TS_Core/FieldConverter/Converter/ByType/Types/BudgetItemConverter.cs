using Jalbeno.DataClasses.Budget;

namespace Jalbeno.Core.FieldConverter.Converter.ByType.Types
{
    /// <summary>The fields of a budget account under "BudgetItem.": its number and description.</summary>
    public class BudgetItemConverter : NumberDescriptionConverter<ts_DataBudgetItem>
    {
        public BudgetItemConverter(ts_DataBudgetItem data) : base(data, "BudgetItem.", d => d.Number, d => d.Description)
        {
        }
    }
}
