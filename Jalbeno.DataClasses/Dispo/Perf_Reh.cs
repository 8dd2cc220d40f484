/*
 * Limits activities to performances or rehearsals; Alle, zero, leaves them unlimited.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Performances, rehearsals, or all activities.</summary>
    public enum Perf_Reh
    {
        Alle = 0,
        Performance = 1,
        Rehearsal = 2
    }
}
