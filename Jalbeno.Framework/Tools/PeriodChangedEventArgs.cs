using System;

namespace Jalbeno.Framework.Tools
{
    /// <summary>The period a picker now shows.</summary>
    public class PeriodChangedEventArgs : EventArgs
    {
        public PeriodChangedEventArgs(Zeitraum period)
        {
            Period = period;
        }

        public Zeitraum Period { get; private set; }
    }
}
