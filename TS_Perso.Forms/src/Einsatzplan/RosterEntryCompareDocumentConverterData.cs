/*
 * Holds what RosterEntryCompareDocumentConverter prints: the department whose name heads the
 * document, the period giving its from and to dates, and the changed days that become the rows of
 * the table "changes". All three are set once, in the constructor.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>The changes of a department's roster against its target plan in a period.</summary>
    public class RosterEntryCompareDocumentConverterData
    {
        public RosterEntryCompareDocumentConverterData(ts_DataDienstplanArten department, Zeitraum period, IList<RosterEntryCompareConverterData> changes)
        {
            Department = department;
            Period = period;
            Changes = changes;
        }

        public ts_DataDienstplanArten Department { get; private set; }

        public Zeitraum Period { get; private set; }

        public IList<RosterEntryCompareConverterData> Changes { get; private set; }
    }
}
