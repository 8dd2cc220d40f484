// Stand-in for the option enums of Infragistics.Win.UltraWinSchedule (Infragistics): the look
// of the calendar (ViewStyle) and how the month view shows times, weekends and years
// (24-hour times, full weekend columns, four-digit years).

namespace Infragistics.Win.UltraWinSchedule
{
    public enum ViewStyle { Default, Office2003, VisualStudio2005, MonthGrid }

    public enum TimeDisplayStyleEnum { Military }

    public enum WeekendDisplayStyleEnum { Full }

    public enum YearDisplayStyleEnum { FourDigits }
}
