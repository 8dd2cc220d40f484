using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Selects roles: of the productions, owned by groups of the module; what is not set does not narrow.</summary>
    public class RoleFilter
    {
        public IEnumerable<ts_DataStueck> Productions { get; set; }

        public ts_Module? Modul { get; set; }

        /// <summary>Only roles owned by these groups (null: any).</summary>
        public IEnumerable<Security.ts_DataGroup> Owners { get; set; }
    }
}
