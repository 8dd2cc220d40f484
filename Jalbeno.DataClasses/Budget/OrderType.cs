using System.ComponentModel;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>The kinds of orders; each has its own detail page.</summary>
    public enum OrderType
    {
        [Description("Material order")]
        MaterialOrder = 0,
        [Description("Travel expense")]
        TravelExpense = 1,
        /// <summary>An order paid from a cash fund.</summary>
        [Description("Cash fund order")]
        CashFundOrder = 2
    }
}
