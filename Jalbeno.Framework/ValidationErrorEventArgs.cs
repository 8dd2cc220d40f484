using System;
using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>The objects whose validation gave warnings; the handler lets the user confirm them.</summary>
    public class ValidationErrorEventArgs : EventArgs
    {
        public ValidationErrorEventArgs(IList<ICheckObjects> list)
        {
            List = list;
        }

        public IList<ICheckObjects> List { get; private set; }
    }
}
