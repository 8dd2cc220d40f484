/*
 * Holds one budget line: a text label and its amount.
 */
namespace Jalbeno.Contract.Budget
{
    public class BudgetContract
    {
        public string Description { get; set; }

        public double Value { get; set; }
    }
}
