using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    public partial class DienstplanFilter
    {
        /// <summary>Only entries of these contracts.</summary>
        public IEnumerable<ts_DataPersContract> Contracts { get; set; }

        /// <summary>Only entries of the kind.</summary>
        public ts_DataDienstplanEintragArt DienstplanEintragArt { get; set; }
    }
}
