using System.ComponentModel;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>How far an order has been delivered.</summary>
    public enum DeliveryStatus
    {
        Open = 0,
        [Description("Partly delivered")]
        PartlyDelivered = 1,
        Delivered = 2
    }
}
