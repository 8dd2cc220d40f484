using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects the unlocked cast entries of some activities for ts_DataBesetzungData_C: OnlyPublished
    /// keeps published entries of published roles, Modul the roles of owner groups of that module,
    /// FilterByProductionPublishCast the entries of productions that publish their cast.
    /// </summary>
    public class CastFilter
    {
        public CastFilter(IEnumerable<ts_DataAuff> activities)
        {
            Activities = activities;
        }

        internal IEnumerable<ts_DataAuff> Activities { get; private set; }

        public bool OnlyPublished { get; set; }

        public ts_Module? Modul { get; set; }

        public bool FilterByProductionPublishCast { get; set; }
    }
}
