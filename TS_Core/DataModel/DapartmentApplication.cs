using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Core.DataModel
{
    public partial class DapartmentApplication
    {
    }
}
