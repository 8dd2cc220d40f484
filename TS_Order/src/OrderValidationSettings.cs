using System.Xml.Serialization;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Order
{
    /// <summary>The notification settings of the validation of orders (stored as XML under "Order", "Validation").</summary>
    [XmlRoot]
    [SettingsInfo("Order", "Validation")]
    public class OrderValidationSettings : ValidationSettingsBase
    {
    }
}
