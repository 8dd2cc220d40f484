using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects the unlocked cast entries of some activities for ts_DataBesetzungData_C: OnlyPublished
    /// keeps published entries of published roles, Modul the roles of owner groups of that module,
    /// FilterByProductionPublishCast the entries of productions that publish their cast.
    /// </summary>
    public partial class CastFilter
    {
        public CastFilter()
        {
        }

        /// <summary>All cast entries of the activities (cancelled and cover ones too).</summary>
        public CastFilter(IEnumerable<ts_DataAuff> activities)
        {
            Activities = activities;
            WithCanceledCast = true;
            WithCanceledActivities = true;
            WithCover = true;
        }

        /// <summary>The activities whose cast is selected; null for the activities of the Period.</summary>
        public IEnumerable<ts_DataAuff> Activities { get; set; }

        public bool OnlyPublished { get; set; }

        public ts_Module? Modul { get; set; }

        public bool FilterByProductionPublishCast { get; set; }
    }
}
