using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Forms.Verwaltung
{
    /// <summary>What the month closing found to do with year closings: close them, compute holiday entitlements, make the next periods.</summary>
    internal class YearClosingCheckInfo
    {
        public YearClosingCheckInfoType InfoType { get; set; }

        public List<ts_DataJahresabschluss> YearClosings { get; set; }

        /// <summary>Whether the period after the closed one is to be made.</summary>
        public bool CreateNextPeriod { get; set; }

        /// <summary>Whether the period after that is to be made too.</summary>
        public bool CreatePeriodAfterNext { get; set; }
    }
}
