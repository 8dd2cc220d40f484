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
        Schicht3 = 3,
        Eins = Schicht1, S1 = Schicht1, T1 = Schicht1, ts_SchichtI = Schicht1, Early = Schicht1, Frueh = Schicht1, Fruh = Schicht1, eFrueh = Schicht1,
        Zwei = Schicht2, S2 = Schicht2, T2 = Schicht2, ts_SchichtII = Schicht2, t_Shift2 = Schicht2, Day = Schicht2, Spaet = Schicht2, eSpaet = Schicht2,
        Drei = Schicht3, S3 = Schicht3, T3 = Schicht3, ts_SchichtIII = Schicht3, t_Shift3 = Schicht3, Late = Schicht3, Nacht = Schicht3, eNacht = Schicht3
    }
}
