using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDPLayout
    {
        /// <summary>Whether the layer of the activities printed is the roster's own (else AuffLayer).</summary>
        public bool AuffLayerAutomatisch { get; set; } = true;

        /// <summary>The layer of the activities printed when not automatic.</summary>
        public ts_AuffLayer AuffLayer { get; set; }

        /// <summary>Whether the roster's header repeats on each page.</summary>
        public bool PrintHeaderOnEachPage { get; set; }

        /// <summary>Whether the document's header text is the pages' header.</summary>
        public bool HeaderAsHeader { get; set; }

        /// <summary>Whether several departments print as one roster.</summary>
        public bool PrintMultipleDepartmentsAsOne { get; set; }

        /// <summary>What printing with the layout does unless chosen otherwise.</summary>
        public OutputFunction DefaultFormat { get; set; } = OutputFunction.Preview;

        /// <summary>How many periods are printed one after the other.</summary>
        public int NumberOfPeriodsToIssue { get; set; } = 1;
    }
}
