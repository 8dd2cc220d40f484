using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public class ts_DataAuffTechAufgabe
    {
    }
}
