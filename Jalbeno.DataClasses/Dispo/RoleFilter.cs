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

        /// <summary>Only roles of this production.</summary>
        public ts_DataStueck Production { get; set; }

        /// <summary>The season the basic cast of the roles is loaded for (ts_DataBesetzungStd_C.LoadBesetzungSoli).</summary>
        public ts_DataSpielzeit Season { get; set; }

        /// <summary>Only roles owned by this group.</summary>
        public Security.ts_DataGroup Owner { get; set; }

        /// <summary>Only roles of these role categories.</summary>
        public IEnumerable<ts_DataRolleLeitung> RoleType { get; set; }
    }
}
