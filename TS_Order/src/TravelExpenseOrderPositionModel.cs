/*
 * Wraps a travel expense order position so a grid can bind to it. Quantity, net price and tax read
 * and write the position directly. The travel details (type, date, start, end, transport mode,
 * train and reservation numbers) live in a settings object, which the constructor gets from the
 * order service out of the position's XmlSettings. Every setter of a travel detail goes through
 * Update, which serializes the whole settings object back into XmlSettings, so the position always
 * carries the current details. NetPriceTotal and Price are read-only and come from the position as
 * it computes them.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;

namespace Jalbeno.Order
{
    /// <summary>A position of a travel expense order as its grid edits it: the position's price and the travel settings kept as XML in the position.</summary>
    public class TravelExpenseOrderPositionModel
    {
        private readonly TravelExpensePositionSettings m_settings;

        public TravelExpenseOrderPositionModel(ts_DataOrderPos position, IOrderService orderService)
        {
            Position = position;
            // The cast holds only if the service returns a TravelExpensePositionSettings for
            // OrderType.TravelExpense; any other settings type throws here.
            m_settings = (TravelExpensePositionSettings)orderService.GetOrderPosSettings(OrderType.TravelExpense, position.XmlSettings);
        }

        public ts_DataOrderPos Position { get; private set; }

        public TravelExpensePositionType PositionType
        {
            get { return m_settings.PositionType; }
            set { Update(() => m_settings.PositionType = value); }
        }

        public DateTime? Date
        {
            get { return m_settings.Date; }
            set { Update(() => m_settings.Date = value); }
        }

        public DateTime? Start
        {
            get { return m_settings.Start; }
            set { Update(() => m_settings.Start = value); }
        }

        public DateTime? End
        {
            get { return m_settings.End; }
            set { Update(() => m_settings.End = value); }
        }

        public string TransportMode
        {
            get { return m_settings.TransportMode; }
            set { Update(() => m_settings.TransportMode = value); }
        }

        public string TrainNumber
        {
            get { return m_settings.TrainNumber; }
            set { Update(() => m_settings.TrainNumber = value); }
        }

        public string ReservationNumber
        {
            get { return m_settings.ReservationNumber; }
            set { Update(() => m_settings.ReservationNumber = value); }
        }

        public double Quantity
        {
            get { return Position.Quantity; }
            set { Position.Quantity = value; }
        }

        public double NetPrice
        {
            get { return Position.NetPrice; }
            set { Position.NetPrice = value; }
        }

        public ts_DataTaxes Tax
        {
            get { return Position.Tax; }
            set { Position.Tax = value; }
        }

        public double NetPriceTotal
        {
            get { return Position.NetPriceTotal; }
        }

        public double Price
        {
            get { return Position.Price; }
        }

        /// <summary>Changes the settings and writes them back into the position's XML.</summary>
        private void Update(Action change)
        {
            // The change runs before serializing, so the XML holds the new value. Each call
            // rewrites the whole XML document, not only the changed field.
            change();
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(TravelExpensePositionSettings)).Serialize(writer, m_settings);
            Position.XmlSettings = writer.ToString();
        }
    }
}
