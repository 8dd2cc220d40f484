namespace Jalbeno.DataClasses.Budget
{
    /// <summary>The kinds of orders; each has its own detail page.</summary>
    public enum OrderType
    {
        MaterialOrder = 0,
        TravelExpense = 1,
        /// <summary>An order paid from a cash fund.</summary>
        CashFundOrder = 2
    }
}
