using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataSpielzeit_C
    {
        /// <summary>The season that is exactly the period (start and end on the same days); null when none is.</summary>
        public static ts_DataSpielzeit GetExactSeason(Zeitraum period)
        {
            return ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.SPRZ).FirstOrDefault(s => s.Start.Date == period.Start.Date && s.Ende.Date == period.End.Date);
        }
    }
}
