using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso.Anforderung
{
    public static class AnforderungDAL
    {
    }
}
