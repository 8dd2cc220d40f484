using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.CashCommand
{
    public class ts_DataCashCommand_C : List<ts_DataCashCommand>
    {
    }
}
