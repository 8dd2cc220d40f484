using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Order.Settings
{
    /// <summary>The order search of a user (stored as XML): the saved searches, the one chosen last, and whether the detailed search is shown.</summary>
    [XmlRoot]
    [SettingsInfo("Order", "OrderManagementSearchCriteria")]
    public class OrderManagementSearchCriteriaSettings
    {
        public OrderManagementSearchCriteriaSettings()
        {
            OrderFilterList = new List<SerializableOrderFilter>();
        }

        public List<SerializableOrderFilter> OrderFilterList { get; set; }

        public string OrderFilterName { get; set; }

        public bool ShowAdvancedSearch { get; set; }
    }
}
