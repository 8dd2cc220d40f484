using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZulagenDienstplan_C
    {
        /// <summary>The bookings of the bonuses on the entries.</summary>
        public ts_DataZulagenDienstplan_C(TsDBA connection, IEnumerable<ts_DataDienstplanEintrag> entries, IEnumerable<ts_DataZulagen> bonuses)
            : this(connection, entries)
        {
            var ids = new HashSet<int>(bonuses.Select(b => b.ZulageID));
            RemoveAll(b => !ids.Contains(b.ZulageID));
        }

        /// <summary>The right of the logged-in user on the bookings of bonuses.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("ZulagenDienstplan", SQLRight.Write);
        }
    }
}
