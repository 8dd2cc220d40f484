using System;
using System.Xml.Serialization;

namespace Jalbeno.Order
{
    /// <summary>The settings of a position of a travel expense order (stored as XML in the position): its kind, day, times, transport and booking.</summary>
    [XmlRoot]
    public class TravelExpensePositionSettings
    {
        public TravelExpensePositionType PositionType { get; set; } = TravelExpensePositionType.OutwardTravel;

        public DateTime? Date { get; set; }

        public DateTime? Start { get; set; }

        public DateTime? End { get; set; }

        public string TransportMode { get; set; }

        public string TrainNumber { get; set; }

        public string ReservationNumber { get; set; }
    }
}
