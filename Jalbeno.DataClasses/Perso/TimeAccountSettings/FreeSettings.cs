using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the free-day account.</summary>
    public class FreeSettings
    {
        public FreeSettings()
        {
            FormulasCountAsFree = new List<ts_DataZeitkonten.eFormula>();
        }

        /// <summary>Absences whose accounts have these formulas count as free days too.</summary>
        public List<ts_DataZeitkonten.eFormula> FormulasCountAsFree { get; set; }

        /// <summary>No free days are counted in the week a contract starts in when it starts after Monday.</summary>
        public bool DeactivateDayOffCountingForPartialContractStartWeeks { get; set; }

        /// <summary>Weeks within which a free day taken has to be compensated.</summary>
        public int CompensationWeeks { get; set; }
    }
}
