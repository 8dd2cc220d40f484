using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso.PersBedarf
{
    public class ts_DataCountDown
    {
    }
}
