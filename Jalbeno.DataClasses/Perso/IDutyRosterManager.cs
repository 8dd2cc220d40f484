using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    public interface IDutyRosterManager
    {
    }
}
