using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The three shift slots of a duty roster entry (times V1-B1, V2-B2, V3-B3 and absences Azt1-Azt3).</summary>
    public enum ts_Schicht
    {
        Schicht1 = 1,
        Schicht2 = 2,
        Schicht3 = 3
    }
}
