using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public enum Perf_Reh
    {
        Alle
    }
}
