using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>A period of time and whether its start and its end are printed.</summary>
    public class TimePeriodWithPrintOption
    {
        public TimePeriodWithPrintOption(Zeitraum period, bool printStart, bool printEnd)
        {
            Period = period;
            PrintStart = printStart;
            PrintEnd = printEnd;
        }

        public Zeitraum Period { get; private set; }

        public bool PrintStart { get; private set; }

        public bool PrintEnd { get; private set; }
    }
}
