using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Interfaces
{
    public interface ITaskInformation
    {
    }
}
