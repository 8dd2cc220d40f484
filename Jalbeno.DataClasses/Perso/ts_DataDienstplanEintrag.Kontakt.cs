using System;
using System.Collections.Generic;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag
    {
        /// <summary>Deletes the entry, also when its month is closed; false when it was not stored.</summary>
        public bool ForcedDelete()
        {
            return Delete();
        }
    }
}
