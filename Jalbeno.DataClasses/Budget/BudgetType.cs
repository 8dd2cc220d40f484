using System.ComponentModel;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>How a budget is planned.</summary>
    public enum BudgetType
    {
        /// <summary>Budgeted by the positions of the orders booked on it.</summary>
        [Description("Budgeted by order positions")]
        OrderPositionBudgeted = 0,

        /// <summary>In a filter of budgets (part 005): not narrowed to a kind.</summary>
        [Description("Not linked")]
        Nicht_verknüpft = -1
    }
}
