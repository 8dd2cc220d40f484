using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses
{
    public class ts_DataList<T>
    {
    }
}
