namespace Jalbeno.Order.Settings
{
    /// <summary>A condition of payment to choose for orders: its name and text (see OrderSettingsEntry).</summary>
    public class ConditionOfPayment : OrderSettingsEntry
    {
        public string Condition { get; set; }
    }
}
