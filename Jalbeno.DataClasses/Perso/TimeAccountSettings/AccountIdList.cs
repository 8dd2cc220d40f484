using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Resolves the ids that settings store into the cached rows.</summary>
    internal static class AccountIdList
    {
        /// <summary>The time accounts with the ids; null when no ids are given (which means "all").</summary>
        public static IList<ts_DataZeitkonten> Accounts(List<int> ids)
        {
            return ids == null ? null : ts_evt.BasicCache.GetDataForPks<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, ids).ToList();
        }

        /// <summary>The activity types with the ids; null when no ids are given (which means "all").</summary>
        public static IList<ts_DataAuffTyp> ActivityTypes(List<int> ids)
        {
            return ids == null ? null : ts_evt.BasicCache.GetDataForPks<ts_DataAuffTyp>(ts_BasicData.ActivityCategory, ids).ToList();
        }
    }
}
