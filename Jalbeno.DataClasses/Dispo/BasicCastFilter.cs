using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects basic cast entries for ts_DataBesetzungStdSoli_C: of the Seasons (entries without season
    /// hold for all), Productions and Roles given; OnlyPublished keeps entries of published roles,
    /// FilterByProductionPublishCast those of productions that publish their cast.
    /// </summary>
    public class BasicCastFilter
    {
        public IEnumerable<ts_DataSpielzeit> Seasons { get; set; }

        public IEnumerable<ts_DataStueck> Productions { get; set; }

        public IEnumerable<ts_DataBesetzungStd> Roles { get; set; }

        public bool OnlyPublished { get; set; }

        public bool FilterByProductionPublishCast { get; set; }
    }
}
