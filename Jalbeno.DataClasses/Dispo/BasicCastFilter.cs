using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects basic cast entries for ts_DataBesetzungStdSoli_C: of the Seasons (entries without season
    /// hold for all), Productions and Roles given; OnlyPublished keeps entries of published roles,
    /// FilterByProductionPublishCast those of productions that publish their cast. Season, Production,
    /// Person and Persons (any of the four slots) narrow the same way; OwnerGroups keeps the roles of
    /// those groups.
    /// </summary>
    public class BasicCastFilter
    {
        public IEnumerable<ts_DataSpielzeit> Seasons { get; set; }

        public IEnumerable<ts_DataStueck> Productions { get; set; }

        public IEnumerable<ts_DataBesetzungStd> Roles { get; set; }

        public bool OnlyPublished { get; set; }

        public ts_DataSpielzeit Season { get; set; }

        public ts_DataStueck Production { get; set; }

        public ts_DataPersonal Person { get; set; }

        public IEnumerable<ts_DataPersonal> Persons { get; set; }

        public IEnumerable<ts_DataGroup> OwnerGroups { get; set; }

        /// <summary>Only entries of roles of this owner group.</summary>
        public ts_DataGroup OwnerGroup { get; set; }

        /// <summary>Only the first cast: the persons are looked for in the first position only, and entries need one there.</summary>
        public bool OnlyFirstCast { get; set; }

        public bool FilterByProductionPublishCast { get; set; }
    }
}
