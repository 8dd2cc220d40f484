// Stand-in for the appointment data binding settings of
// Infragistics.Win.UltraWinSchedule.UltraCalendarInfo (Infragistics): the member names a bound
// data source would give start and end under. The callers bind no data source; they add the
// appointments themselves.

namespace Infragistics.Win.UltraWinSchedule
{
    public class DataBindingsForAppointments
    {
        public string StartDateTimeMember { get; set; }

        public string EndDateTimeMember { get; set; }
    }
}
