using System.ComponentModel;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>How far an order has been paid.</summary>
    public enum PaymentStatus
    {
        Open = 0,
        [Description("Partly paid")]
        PartlyPaid = 1,
        Paid = 2
    }
}
