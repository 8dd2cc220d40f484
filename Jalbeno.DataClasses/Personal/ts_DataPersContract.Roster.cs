using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContract
    {
        /// <summary>The person's name as the lists show it.</summary>
        public string PersonDisplayValue
        {
            get { return PersonName; }
        }

        /// <summary>The order in the lists: that of the staff contract in its roster, else the name.</summary>
        public string SortKey
        {
            get { return ContractPerso != null ? ContractPerso.SortKey : PersonName; }
        }

        /// <summary>The person's name with the contract's times when the contract does not cover the whole period.</summary>
        public string GetCaptionByPeriod(Zeitraum period)
        {
            bool whole = (VertragVon == null || VertragVon.Value.Date <= period.Start.Date) && (VertragBis == null || VertragBis.Value.Date >= period.End.Date);
            if (whole)
                return PersonName;
            return PersonName + " (" + (VertragVon == null ? string.Empty : VertragVon.Value.ToShortDateString()) + "-" + (VertragBis == null ? string.Empty : VertragBis.Value.ToShortDateString()) + ")";
        }
    }
}
