using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects the unlocked cast entries of some activities for ts_DataBesetzungData_C: OnlyPublished
    /// keeps published entries of published roles, Modul the roles of owner groups of that module,
    /// FilterByProductionPublishCast the entries of productions that publish their cast. The further
    /// properties narrow to an activity, persons, a production, activities in a period or of base
    /// categories, and roles of owner groups; what is not set does not narrow.
    /// </summary>
    public partial class CastFilter
    {
        public CastFilter(IEnumerable<ts_DataAuff> activities)
        {
            Activities = activities;
        }

        public CastFilter()
        {
        }

        internal IEnumerable<ts_DataAuff> Activities { get; private set; }

        public ts_DataAuff Activity { get; set; }

        public IEnumerable<ts_DataPersonal> Persons { get; set; }

        public ts_DataPersonal Person { get; set; }

        public ts_DataStueck Production { get; set; }

        public Zeitraum? Period { get; set; }

        /// <summary>The owner groups of the roles.</summary>
        public IEnumerable<ts_DataGroup> Groups { get; set; }

        public ts_DataAuffTyp_C.ts_BaseCategorys BaseCategorys { get; set; } = ts_DataAuffTyp_C.ts_BaseCategorys.All;

        public bool OnlyPublished { get; set; }

        public ts_Module? Modul { get; set; }

        public bool FilterByProductionPublishCast { get; set; }
    }
}
