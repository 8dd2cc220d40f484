using System.Collections.Generic;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class CastFilter
    {
        /// <summary>The cast of the activity with the number; a negative number selects none (for a collection that makes new entries).</summary>
        public CastFilter(int activityNumber)
            : this(activityNumber < 0 ? new ts_DataAuff[0] : (IEnumerable<ts_DataAuff>)new ts_DataAuff_C(ts_evt.aktConnection, activityNumber))
        {
        }

        /// <summary>All cast entries of the activity (cancelled and cover ones too).</summary>
        public CastFilter(ts_DataAuff activity)
            : this(new[] { activity })
        {
        }

        /// <summary>Only the entries filling these tasks.</summary>
        public IEnumerable<ts_DataAuffTechAufgabe> Tasks { get; set; }
    }
}
