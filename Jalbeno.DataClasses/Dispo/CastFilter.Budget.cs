using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class CastFilter
    {
        /// <summary>Only entries of activities of the productions.</summary>
        public IEnumerable<ts_DataStueck> Productions { get; set; }

        /// <summary>Only entries of roles of the categories; an empty list does not narrow.</summary>
        public IEnumerable<ts_DataRolleLeitung> RoleType { get; set; }
    }
}
