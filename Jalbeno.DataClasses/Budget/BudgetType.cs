namespace Jalbeno.DataClasses.Budget
{
    /// <summary>How a budget is planned.</summary>
    public enum BudgetType
    {
        /// <summary>Budgeted by the positions of the orders booked on it.</summary>
        OrderPositionBudgeted = 0
    }
}
