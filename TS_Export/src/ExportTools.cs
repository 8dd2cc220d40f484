/*
 * Decides whether a basic cast record belongs to a production in a season. The production number
 * must match. After that, a record counts when its season matches, or when SpzNr is 0 and either
 * StdVst is KeineInformation_1 or ts_evt.BesetzungNachSPZ is off.
 */
using System.Linq.Expressions;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Export
{
    public static class ExportTools
    {
        public static bool IsBasicCastOfProductionInSeason(ts_DataBesetzungStdSoli basicCast, int productionId, ts_DataSpielzeit season)
        {
            if (basicCast.Snr != productionId)
                return false;

            if ((basicCast.StdVst == eInVst.KeineInformation_1) && (basicCast.SpzNr == 0))
                return true;

            if (basicCast.SpzNr == season.SpzNr)
                return true;

            if (!ts_evt.BesetzungNachSPZ && basicCast.SpzNr == 0)
                return true;

            return false;
        }
    }
}
