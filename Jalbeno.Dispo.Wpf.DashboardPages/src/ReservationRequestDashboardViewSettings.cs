/*
 * XML-serializable settings holding the optional layout id of the reservation request view.
 */
using System.Xml.Serialization;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    [XmlRoot]
    public class ReservationRequestDashboardViewSettings
    {
        public int? LayoutId { get; set; }
    }
}
