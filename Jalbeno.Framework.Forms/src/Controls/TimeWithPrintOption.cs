using System;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>A time of day and whether it is printed.</summary>
    public class TimeWithPrintOption
    {
        public TimeWithPrintOption(DateTime time, bool print)
        {
            Time = time;
            Print = print;
        }

        public DateTime Time { get; private set; }

        public bool Print { get; private set; }
    }
}
