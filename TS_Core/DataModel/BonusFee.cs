using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Core.DataModel
{
    public class BonusFee : IRoleBonusFee
    {
    }
}
