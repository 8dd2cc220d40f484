using System;

namespace Jalbeno.Framework
{
    /// <summary>An entry of a calendar: a period with a subject, a status and colors.</summary>
    public interface IAppointment : IFormattable
    {
        /// <summary>Identifies the appointment, also across copies of it.</summary>
        string Key { get; }
        DateTime Start { get; }
        DateTime End { get; }
        eAppStatus AppStatus { get; }
        BackAndForeColor Colors { get; }
        bool Highlight { get; }
        string AppointmentSubject { get; }

        /// <summary>The notes of the appointment.</summary>
        string Description { get; }
    }
}
