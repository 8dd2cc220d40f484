using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class CastFilter
    {
        /// <summary>Only entries of the role.</summary>
        public ts_DataBesetzungStd Role { get; set; }

        /// <summary>Only entries in one of the states.</summary>
        public IEnumerable<ts_DataCastStatus> CastStatus { get; set; }

        /// <summary>Only entries of the contract: of its person, in its period, in the roles of its fees.</summary>
        public ts_DataPersContract Contract { get; set; }

        /// <summary>Only entries of the persons of the contracts, each in the period of its contract.</summary>
        public IEnumerable<ts_DataPersContract> ContractsOrPerson { get; set; }

        /// <summary>Only entries no contract date was made from.</summary>
        public bool HasNoContractDate { get; set; }

        /// <summary>Loads the roles of the entries along.</summary>
        public bool PreloadRoles { get; set; }
    }
}
