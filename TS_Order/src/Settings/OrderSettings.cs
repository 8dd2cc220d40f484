using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Order.Settings
{
    /// <summary>The global settings of orders (stored as XML): delivery addresses, conditions of payment and transport modes to choose from.</summary>
    [XmlRoot]
    [SettingsInfo("Order", "OrderSettings")]
    public class OrderSettings
    {
        public OrderSettings()
        {
            DeliveryAddresses = new List<DeliveryAddress>();
            Conditions = new List<ConditionOfPayment>();
            TransportModes = new List<string>();
        }

        public List<DeliveryAddress> DeliveryAddresses { get; set; }

        public List<ConditionOfPayment> Conditions { get; set; }

        public List<string> TransportModes { get; set; }
    }
}
