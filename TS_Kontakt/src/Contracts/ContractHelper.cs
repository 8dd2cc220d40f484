using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Contracts
{
    /// <summary>
    /// Lists the contract forms offer for choice: the productions of a contract period and the
    /// kinds of documents of a contract.
    /// </summary>
    internal static class ContractHelper
    {
        /// <summary>
        /// The active productions played in a season that overlaps the period, ordered by title;
        /// empty when no season overlaps it.
        /// </summary>
        public static IList<ts_DataStueck> GetProductionsForLookupFilter(Zeitraum period)
        {
            var seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(period).ToList();
            if (seasons.Count == 0)
                return new List<ts_DataStueck>();
            return new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Seasons = seasons });
        }

        /// <summary>The kinds of documents that can be created for the contract, with their names.</summary>
        public static IEnumerable<KeyValuePair<ts_DataPersContractConfirmation.ts_DocumentType, string>> GetAvailableDocumentTypes(ts_DataPersContract contract)
        {
            return ts_Tools.EnumToList<ts_DataPersContractConfirmation.ts_DocumentType>();
        }
    }
}
