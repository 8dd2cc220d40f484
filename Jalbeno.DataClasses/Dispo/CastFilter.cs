using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects the unlocked cast entries of some activities for ts_DataBesetzungData_C: OnlyPublished
    /// keeps published entries of published roles, Modul the roles of owner groups of that module,
    /// FilterByProductionPublishCast the entries of productions that publish their cast. The further
    /// properties narrow to an activity, persons, a production, activities in a period or of base
    /// categories, and roles of owner groups; what is not set does not narrow. Cancelled entries, cover
    /// entries and the cast of cancelled activities only With... (all of them with the activities' constructor).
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

        /// <summary>The activities whose cast is selected.</summary>
        public IEnumerable<ts_DataAuff> Activities { get; set; }

        public ts_DataAuff Activity { get; set; }

        public ts_DataStueck Production { get; set; }

        public ts_DataAuffTyp_C.ts_BaseCategorys BaseCategorys { get; set; } = ts_DataAuffTyp_C.ts_BaseCategorys.All;

        public bool OnlyPublished { get; set; }

        public ts_Module? Modul { get; set; }

        public bool FilterByProductionPublishCast { get; set; }
    }
}
