// Stand-in for Infragistics.Win.UltraWinSchedule.DayLook (Infragistics): the appearance of one
// day, or of one day of every year, in the month views.

namespace Infragistics.Win.UltraWinSchedule
{
    public class DayLook
    {
        internal DayLook()
        {
        }

        public Appearance Appearance { get; set; }
    }
}
