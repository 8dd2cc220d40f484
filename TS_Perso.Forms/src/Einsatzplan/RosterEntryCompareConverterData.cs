using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>A contract's day on which the target plan and the roster differ, with the entries of both (null where one has none).</summary>
    public class RosterEntryCompareConverterData
    {
        public RosterEntryCompareConverterData(KeyValuePair<Tuple<ts_DataPersContract, DateTime>, Tuple<ts_DataDienstplanEintrag, ts_DataDienstplanEintrag>> change)
        {
            Contract = change.Key.Item1;
            Date = change.Key.Item2;
            TargetEntry = change.Value.Item1;
            RosterEntry = change.Value.Item2;
        }

        public ts_DataPersContract Contract { get; private set; }

        public DateTime Date { get; private set; }

        public ts_DataDienstplanEintrag TargetEntry { get; private set; }

        public ts_DataDienstplanEintrag RosterEntry { get; private set; }

        /// <summary>The shifts of the entry, e.g. "08:00-12:00, 14:00-18:00".</summary>
        public static string GetShiftsText(ts_DataDienstplanEintrag entry)
        {
            if (entry == null)
                return string.Empty;
            return string.Join(", ", new[] { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 }
                .Select(entry.SchichtToString).Where(t => !string.IsNullOrEmpty(t)));
        }
    }
}
