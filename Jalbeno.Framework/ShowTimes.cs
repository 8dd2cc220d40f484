using System;

namespace Jalbeno.Framework
{
    /// <summary>Which times of an appointment are written before its text.</summary>
    [Flags]
    public enum ShowTimes
    {
        None = 0,
        Start = 1,
        End = 2,
        StartAndEnd = Start | End
    }
}
