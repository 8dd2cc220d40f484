namespace Jalbeno.Order.Settings
{
    /// <summary>A delivery address to choose for orders: its name and the address text (see OrderSettingsEntry).</summary>
    public class DeliveryAddress : OrderSettingsEntry
    {
        public string Address { get; set; }
    }
}
