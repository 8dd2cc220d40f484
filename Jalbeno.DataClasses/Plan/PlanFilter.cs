using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>What an address list is made for: the list, and the department, production, season, period, owner groups and contract types it is printed for.</summary>
    public class PlanFilter
    {
        public ts_DataAddressPlan Plan { get; set; }

        public ts_DataDienstplanArten Department { get; set; }

        public ts_DataStueck Production { get; set; }

        public ts_DataSpielzeit Season { get; set; }

        public Zeitraum? Period { get; set; }

        public List<ts_DataGroup> Owner { get; set; }

        public IEnumerable<ts_DataPersContractType> ContractTypes { get; set; }

        /// <summary>Whether a contract list shows a person once only.</summary>
        public bool NoDoublePersonInContractList { get; set; }
    }
}
