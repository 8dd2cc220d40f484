using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ActivityFilter
    {
        /// <summary>Only activities of these productions; null for all.</summary>
        public IEnumerable<ts_DataStueck> Productions { get; set; }
    }
}
