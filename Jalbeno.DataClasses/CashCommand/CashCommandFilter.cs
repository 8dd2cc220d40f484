using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.CashCommand
{
    public class CashCommandFilter
    {
    }
}
