using System;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataSpielzeit_C
    {
        /// <summary>The season of today; else the next one to start; else the last one; null when there is no season.</summary>
        public static ts_DataSpielzeit GetCurrentOrBesetFittingSeason()
        {
            DateTime today = DateTime.Today;
            ts_DataSpielzeit_C seasons = new ts_DataSpielzeit_C(ts_evt.aktConnection);
            return seasons.FirstOrDefault(s => s.Start.Date <= today && s.Ende.Date >= today)
                   ?? seasons.FirstOrDefault(s => s.Start.Date > today)
                   ?? seasons.LastOrDefault();
        }
    }
}
