using System;
using System.Collections.Generic;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework
{
    /// <summary>Asks for new appointments in the period; the handler puts them into Appointment.</summary>
    public class GetNewEventArgs : EventArgs
    {
        public GetNewEventArgs(Zeitraum period)
        {
            Period = period;
        }

        public Zeitraum Period { get; private set; }

        public IList<IAppointment> Appointment { get; set; }
    }
}
